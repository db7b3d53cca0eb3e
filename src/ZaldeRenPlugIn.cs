/*
 * Registers the plug-in and the ZaldeRen command, each storing itself in a static Instance when
 * constructed. Loading only prints a message, while the command opens one modeless dialog, brings
 * it forward on later runs, and forgets it once closed.
 */
using Rhino;
using Rhino.Commands;
using Rhino.PlugIns;
using Rhino.UI;

using System;

namespace ZaldeRen
{
    /// <summary>
    /// ZaldeRen 3D Sync 插件主類別
    ///
    /// OnLoad 只輸出載入訊息，不執行任何指令，避免插件載入時閃現
    /// 用戶需手動輸入 ZaldeRen 指令開啟對話框
    /// </summary>
    public class ZaldeRenPlugIn : PlugIn
    {
        /// <summary>
        /// 插件單例（Rhino 按約定靜態存取，故允許此慣例）。
        /// </summary>
        public static ZaldeRenPlugIn Instance { get; private set; }

        public ZaldeRenPlugIn()
        {
            Instance = this;
        }

        /// <summary>
        /// 載入插件
        /// </summary>
        protected override LoadReturnCode OnLoad(ref string errorMessage)
        {
            RhinoApp.WriteLine("ZaldeRen 3D Sync v1.0.2 loaded. Run 'ZaldeRen' to open the 3D Sync dialog.");

            // 不要在這裡自動執行任何 Command
            // 讓用戶手動輸入指令，體驗更順暢
            return LoadReturnCode.Success;
        }
    }

    /// <summary>
    /// ZaldeRen Command 實作
    /// </summary>
    [System.Runtime.InteropServices.Guid("4e61d9c8-7a24-4b19-83e2-19c7b83a5109")]
    public class ZaldeRenCommand : Command
    {
        /// <summary>
        /// Shared across runs; holds the open dialog or null, so at most one dialog is tracked.
        /// </summary>
        private static ZaldeRenDialog _activeDialog;

        public ZaldeRenCommand()
        {
            Instance = this;
        }

        public static ZaldeRenCommand Instance { get; private set; }

        public override string EnglishName => "ZaldeRen";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // 重複執行指令時，直接帶出既有 dialog，避免覆蓋 _activeDialog
                // 後造成舊 dialog 的 Closed handler 把 _activeDialog 清成 null（dangling 引用）
                if (_activeDialog != null && !_activeDialog.IsDisposed)
                {
                    _activeDialog.BringToFront();
                    _activeDialog.Focus();
                    return Result.Success;
                }

                _activeDialog = new ZaldeRenDialog();
                _activeDialog.Owner = RhinoEtoApp.MainWindow;
                // Resetting the field on close lets the next run build a fresh dialog instead of
                // reaching a closed one.
                _activeDialog.Closed += (s, e) => _activeDialog = null;
                // Show returns at once, so the command finishes while the dialog stays open.
                _activeDialog.Show();

                return Result.Success;
            }
            catch (System.Exception ex)
            {
                // Any failure while opening is printed to the command line and reported as a
                // failed command instead of being thrown to Rhino.
                RhinoApp.WriteLine("ZaldeRen Error: " + ex.Message);
                return Result.Failure;
            }
        }
    }
}
