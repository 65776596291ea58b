/*
 * Persists the player path as the first line of config.ini. The constructor reads the file or
 * creates it empty, and save overwrites it. Reads and writes use the relative name, resolved
 * against the current directory, while the Hidden attribute is set on the copy beside the
 * executable.
 */
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace elveto
{
    class Config
    {
        public string config = "";
        public Config()
        {
            
            if (File.Exists("config.ini"))
            {
                StreamReader sr = new StreamReader("config.ini");
                config = sr.ReadLine();
                sr.Close();
            }
            else
            {
                StreamWriter sw = new StreamWriter("config.ini", false, Encoding.ASCII);
                sw.WriteLine("");
                sw.Flush();
                sw.Close();
            }
            string fileName = Path.Combine(Application.StartupPath, "config.ini"); 
            FileInfo info = new FileInfo(fileName); //建立文件实例
            if (info.Exists) //检测文件是否存在
            {
                // Hides the file after it is read or created.
                info.Attributes = FileAttributes.Hidden; //隐藏文件
            }
          

        }
        public void save(string str) {
            string fileName = Path.Combine(Application.StartupPath, "config.ini"); 
            FileInfo info = new FileInfo(fileName); //建立文件实例
            if (info.Exists) //检测文件是否存在
            {
                // On Windows, overwriting a hidden file with StreamWriter is refused, so the
                // attribute is cleared before writing and restored afterwards.
                info.Attributes = FileAttributes.Normal; //恢复文件可编辑状态
            }
            config = str;
            StreamWriter sw = new StreamWriter("config.ini", false, Encoding.UTF8);
            sw.WriteLine(str);
            sw.Flush();
            sw.Close();
            if (info.Exists) //检测文件是否存在
            {
                info.Attributes = FileAttributes.Hidden; //隐藏文件
            }
        }
    }
}
