using Eto.Drawing;
using Eto.Forms;

namespace ZaldeRen
{
    /// <summary>
    /// ZaldeRen 3D Sync 對話框（非模態，由 ZaldeRen 指令開啟）
    /// </summary>
    public class ZaldeRenDialog : Form
    {
        public ZaldeRenDialog()
        {
            Title = "ZaldeRen 3D Sync";
            ClientSize = new Size(400, 300);
        }
    }
}
