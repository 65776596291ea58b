/*
 * Starts the app as a single instance: if another process has the same name, its main window is
 * restored and brought to the front, and this process exits without opening a form. Otherwise it
 * runs the Main form. An AssemblyResolve handler loads missing dependencies from resources
 * embedded in the executable.
 */
using elveto.Properties;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace elveto
{
    static class Program
    {
        /// <summary>
        /// Win32 show command that restores and activates a window.
        /// </summary>
        const  int SW_SHOWNORMAL = 1; 
        [DllImport("User32.dll")] 
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll")] 
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [STAThread]
        static void Main()
        {
            // Registered before any form is created, so assemblies the form needs can be resolved
            // from embedded resources.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            //单进程
            
            System.Diagnostics.Process instance = System.Diagnostics.Process.GetCurrentProcess();
            System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcessesByName(instance.ProcessName);
            // Matches processes by name only, and just the first other instance found is
            // activated.
            if (process.Length > 1)
            {
                foreach (System.Diagnostics.Process running in process)
                {
                    if (running.Id != instance.Id)
                    {
                        HandleRunningInstance(running);
                        break;
                    }
                }
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Main());
            }
        }
        private static void HandleRunningInstance(System.Diagnostics.Process instance)
        {
            //Restore the window     
            ShowWindowAsync(instance.MainWindowHandle, SW_SHOWNORMAL);
            //Set focus to the window     
            SetForegroundWindow(instance.MainWindowHandle);
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            
            // Example: a request for "Newtonsoft.Json, Version=…" looks up the resource
            // "elveto.Newtonsoft.Json.dll". If no such resource exists, null is returned and
            // normal load failure proceeds.
            var assemblyName = "elveto." + new AssemblyName(args.Name).Name + ".dll";
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(assemblyName)) {
                if (stream == null) return null;
                Byte[] assemblyData = new Byte[stream.Length];
                stream.Read(assemblyData, 0, assemblyData.Length);
                return Assembly.Load(assemblyData);
            } 
        }
    }
}
