// Windows API Code Pack（Microsoft.WindowsAPICodePack.Dialogs）の代替です。
// このマシンのパッケージソースは提供していないため、MainWindow.xaml.cs が呼ぶメンバーだけを用意し、
// WPF 自身の Microsoft.Win32.OpenFolderDialog に処理を渡します（MainWindow はフォルダ選択だけに使うため）。
using Microsoft.Win32;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>
    /// ダイアログの結果
    /// </summary>
    public enum CommonFileDialogResult
    {
        Ok,
        Cancel
    }

    /// <summary>
    /// フォルダを開くダイアログ
    /// </summary>
    public class CommonOpenFileDialog
    {
        /// <summary>
        /// trueの場合はフォルダを選択する（この代替は常にフォルダを選択する）
        /// </summary>
        public bool IsFolderPicker { get; set; }

        /// <summary>
        /// 初期フォルダ
        /// </summary>
        public string InitialDirectory { get; set; }

        /// <summary>
        /// 選択されたフォルダのパス
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// ダイアログを表示する
        /// </summary>
        public CommonFileDialogResult ShowDialog()
        {
            OpenFolderDialog folderDialog = new OpenFolderDialog { InitialDirectory = InitialDirectory };
            if (folderDialog.ShowDialog() == true)
            {
                FileName = folderDialog.FolderName;
                return CommonFileDialogResult.Ok;
            }
            return CommonFileDialogResult.Cancel;
        }
    }
}
