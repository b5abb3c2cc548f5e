// Windows API Code Pack（Microsoft.WindowsAPICodePack.Dialogs）の代替です。
// このマシンのパッケージソースは提供していないため、MainWindow.xaml.cs が呼ぶメンバーだけを用意し、
// WPF 自身の Microsoft.Win32.OpenFolderDialog / OpenFileDialog に処理を渡します。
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
    /// ファイル・フォルダを開くダイアログ
    /// </summary>
    public class CommonOpenFileDialog
    {
        /// <summary>
        /// trueの場合はフォルダを選択する
        /// </summary>
        public bool IsFolderPicker { get; set; }

        /// <summary>
        /// 初期フォルダ
        /// </summary>
        public string InitialDirectory { get; set; }

        /// <summary>
        /// 選択されたフォルダまたはファイルのパス
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// ダイアログを表示する
        /// </summary>
        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                OpenFolderDialog folderDialog = new OpenFolderDialog { InitialDirectory = InitialDirectory };
                if (folderDialog.ShowDialog() == true)
                {
                    FileName = folderDialog.FolderName;
                    return CommonFileDialogResult.Ok;
                }
            }
            else
            {
                OpenFileDialog fileDialog = new OpenFileDialog { InitialDirectory = InitialDirectory };
                if (fileDialog.ShowDialog() == true)
                {
                    FileName = fileDialog.FileName;
                    return CommonFileDialogResult.Ok;
                }
            }
            return CommonFileDialogResult.Cancel;
        }
    }
}
