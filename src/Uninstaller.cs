using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

class Uninstaller
{
    [STAThread]
    static void Main()
    {
        try
        {
            // The script is looked up next to this executable, so the uninstaller only finds it
            // when run from the install directory.
            string installDir = Path.GetDirectoryName(Application.ExecutablePath);
            string ps = Path.Combine(installDir, "uninstall.ps1");
            if (!File.Exists(ps))
            {
                MessageBox.Show("找不到卸载脚本，卸载已失败。\n请手动删除安装目录。", "办好事 卸载", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The default button is the second one (No), so pressing Enter cancels the uninstall.
            var r = MessageBox.Show("确定要卸载 办好事 吗？\n\n卸载将删除安装目录、桌面/开始菜单快捷方式，\n并清除开机自启动设置。", "办好事 卸载", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (r != DialogResult.Yes) return;
            // Running a uniquely named copy from the temp folder keeps the executed script outside
            // the install directory; the GUID in "N" format avoids clashing with earlier copies.
            string temp = Path.Combine(Path.GetTempPath(), "bhs_uninstall_" + Guid.NewGuid().ToString("N") + ".ps1");
            File.Copy(ps, temp, true);
            var psi = new ProcessStartInfo();
            psi.FileName = "powershell.exe";
            psi.Arguments = "-NoProfile -ExecutionPolicy Bypass -WindowStyle Hidden -File \"" + temp + "\"";
            psi.CreateNoWindow = true;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.UseShellExecute = false;
            // The script is not awaited, so Main returns and this executable exits while
            // PowerShell keeps running.
            Process.Start(psi);
        }
        catch (Exception ex)
        {
            // Errors from the copy or the process start are shown here.
            MessageBox.Show("卸载启动失败: " + ex.Message, "办好事 卸载", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
