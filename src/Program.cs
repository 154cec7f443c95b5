using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace SVMBATLauncher
{
    class Program
    {
        static void Main(string[] args)
        {
            // Resolved against the launcher's own folder, not the working directory.
            string batFilePath = Application.StartupPath + "\\SVM.BAT";

            // Check if the BAT file exists
            if (System.IO.File.Exists(batFilePath))
            {
                // Create a new process to run the BAT file
                Process process = new Process();
                try
                {
                    // Set the process properties
                    process.StartInfo.FileName = batFilePath;
                    process.StartInfo.UseShellExecute = false;
                    // UseShellExecute is false so that CreateNoWindow takes effect and the batch
                    // runs without a console window.
                    process.StartInfo.CreateNoWindow = true;

                    // Run the BAT file
                    process.Start();
                    // Blocks until the batch ends, so the launcher stays alive as long as the game
                    // runs.
                    process.WaitForExit();
                }
                catch (System.ComponentModel.Win32Exception error)
                {
                    // Opening with append set to true adds a line each failure instead of
                    // overwriting earlier errors.
                    using (System.IO.StreamWriter w = new System.IO.StreamWriter(Application.StartupPath + "\\error.log", true))
                    {
                        w.WriteLine("Error: " + DateTime.Now.ToString("MM/dd/yyyy, h:mm:ss tt") + " " + error.Message);
                    }
                }
            }
            else
            {
                // BAT file not found
                MessageBox.Show("SVM.BAT not found. Please reinstall.");
            }
        }
    }
}
