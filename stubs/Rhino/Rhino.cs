// Stand-in for Rhino and its SDK RhinoCommon, not the real product: only what the plug-in calls,
// and the host's part: Eto on Gtk, a main window with a command box, loading and running commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Rhino.Commands;
using Rhino.PlugIns;

namespace Rhino
{
    public static class RhinoApp
    {
        public static void WriteLine(string message)
        {
            Console.WriteLine(message);
        }
    }

    public sealed class RhinoDoc
    {
    }
}

namespace Rhino.PlugIns
{
    public enum LoadReturnCode
    {
        Success
    }

    public abstract class PlugIn
    {
        protected virtual LoadReturnCode OnLoad(ref string errorMessage) => LoadReturnCode.Success;

        /// <summary>
        /// Loads the assembly at path: creates its PlugIn, calls OnLoad and creates its Commands.
        /// </summary>
        public static LoadReturnCode Load(string path, out PlugIn plugIn)
        {
            var types = Assembly.LoadFrom(path).GetExportedTypes().Where(t => !t.IsAbstract).ToList();
            plugIn = (PlugIn)Activator.CreateInstance(types.First(t => t.IsSubclassOf(typeof(PlugIn))));
            string errorMessage = null;
            var code = plugIn.OnLoad(ref errorMessage);
            foreach (var command in types.Where(t => t.IsSubclassOf(typeof(Command))).Select(Activator.CreateInstance).Cast<Command>())
            {
                Command.Commands[command.EnglishName] = command;
            }
            return code;
        }
    }
}

namespace Rhino.Commands
{
    public enum Result
    {
        Success,
        Failure
    }

    public enum RunMode
    {
        Interactive
    }

    public abstract class Command
    {
        internal static readonly Dictionary<string, Command> Commands = new Dictionary<string, Command>();

        public abstract string EnglishName { get; }

        protected abstract Result RunCommand(RhinoDoc doc, RunMode mode);

        /// <summary>
        /// Runs the command of this English name and prints the name and the Result.
        /// </summary>
        public static Result? Run(string name)
        {
            if (!Commands.TryGetValue(name, out var command))
            {
                RhinoApp.WriteLine("Unknown command: " + name);
                return null;
            }
            var result = command.RunCommand(new RhinoDoc(), RunMode.Interactive);
            RhinoApp.WriteLine(name + ": " + result);
            return result;
        }
    }
}

namespace Rhino.UI
{
    using Eto.Drawing;
    using Eto.Forms;

    public static class RhinoEtoApp
    {
        public static Window MainWindow { get; private set; }

        public static void Main(string[] args)
        {
            var application = new Application(Eto.Platforms.Gtk);
            var mainWindow = ShowMainWindow();
            PlugIn.Load(args[0], out _);
            application.Run(mainWindow);
        }

        /// <summary>
        /// Shows the main window: a command box that runs the typed command on Enter.
        /// </summary>
        public static Form ShowMainWindow()
        {
            var box = new TextBox();
            box.KeyDown += (sender, e) =>
            {
                if (e.Key == Keys.Enter)
                {
                    Commands.Command.Run(box.Text.Trim());
                    box.Text = string.Empty;
                }
            };
            var form = new Form { Title = "Rhino (stand-in)", ClientSize = new Size(480, 40), Content = box };
            form.Show();
            MainWindow = form;
            return form;
        }
    }
}
