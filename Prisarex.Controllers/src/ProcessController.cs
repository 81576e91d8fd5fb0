/*
 * Runs an executable with its standard output redirected and returns that output as text, or the
 * exception message if starting or reading fails. The service and SQL helpers use it by running sc
 * and sqlcmd and searching the returned text.
 */
using System;
using System.Diagnostics;

namespace Prisarex.Controllers
{
    public class ProcessController
    {
        /// <summary>
        ///     Запускает консольное приложение
        /// </summary>
        /// <param name="file">Путь к запускаемому файлу</param>
        /// <param name="arguments">Аргументы</param>
        /// <param name="directory">Рабочий каталог</param>
        /// <param name="newWindow">Запускать в новом окне:true, в текущем: false</param>
        /// <returns>Результат выполнения</returns>
        public static string ExecuteProcess(string file, string arguments = "", string directory = "", bool newWindow = false)
        {
            string output = "";
            try
            {
                using (System.Diagnostics.Process process = new System.Diagnostics.Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        UseShellExecute = false,
                        CreateNoWindow = !newWindow,
                        WorkingDirectory = directory,
                        RedirectStandardOutput = true,
                        FileName = file,
                        Arguments = arguments
                    }
                })
                {
                    process.Start();

                    // WaitForExit returns after at most one second whether or not the process has
                    // ended; ReadToEnd then blocks until the process closes its standard output.
                    // Only stdout is captured, so text written to stderr is not in the result.
                    process.WaitForExit(1000);
                    output = process.StandardOutput.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Callers cannot tell this message from real output, so a search for a keyword may
                // match the exception text.
                output = ex.Message;
            }
            return output;
        }
    }
}
