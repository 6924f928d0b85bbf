// Stand-in for ScriptHookDotNet and GTA IV: the members the script calls, and a host (Main) that
// loads a script, sends its keys and ticks from standard input and prints what the game would show.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GTA
{
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public class KeyEventArgs : EventArgs
    {
        public Keys Key;
        public KeyEventArgs(Keys key) { Key = key; }
    }

    public static class Game
    {
        public static float TimeScale = 1;
    }

    public class Script
    {
        public int Interval;
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;

        static void Main(string[] args)
        {
            var type = Assembly.LoadFrom(args[0]).GetTypes().First(t => t.IsSubclassOf(typeof(Script)));
            var script = (Script)Activator.CreateInstance(type);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                int button;
                if (int.TryParse(line, out button)) Native.Function.HeldButton = button;
                else if (line != "") script.KeyDown(script, new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), line)));
                Thread.Sleep(script.Interval);
                script.Tick(script, EventArgs.Empty);
                Native.Function.HeldButton = -1;
                Console.WriteLine("TimeScale " + Game.TimeScale + " TimecycleModifier " + Native.Function.TimecycleModifier);
            }
        }
    }
}

namespace GTA.Native
{
    public static class Function
    {
        public static int HeldButton = -1;
        public static string TimecycleModifier;

        /// <summary>
        /// Any native other than IS_BUTTON_PRESSED gives false here and args[0] is ignored, whereas
        /// ScriptHookDotNet runs the named game native.
        /// </summary>
        public static T Call<T>(string name, params object[] args)
        {
            return (T)(object)(name == "IS_BUTTON_PRESSED" && (int)args[1] == HeldButton);
        }

        /// <summary>
        /// Only SET_TIMECYCLE_MODIFIER has any effect here, and it is kept for printing; other
        /// natives do nothing.
        /// </summary>
        public static void Call(string name, params object[] args)
        {
            if (name == "SET_TIMECYCLE_MODIFIER") TimecycleModifier = (string)args[0];
        }
    }
}
