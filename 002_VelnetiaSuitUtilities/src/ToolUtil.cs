/*
 * Makes sure the parent directory of a file path exists before the file is written.
 */
using System.IO;

namespace Velnetia.Suit.Utilities
{
    /// <summary>
    /// 工具类
    /// </summary>
    public static class ToolUtil
    {
        /// <summary>
        /// 创建文件路径所需的上级目录
        /// </summary>
        /// <param name="filePath">文件路径</param>
        public static void CreatePath(string filePath)
        {
            string dictoryPath = Path.GetDirectoryName(filePath);
            // A bare file name has an empty directory part, on which CreateDirectory would throw,
            // so it is skipped; directories that already exist are left as they are.
            if (!string.IsNullOrEmpty(dictoryPath))
            {
                Directory.CreateDirectory(dictoryPath);
            }
        }
    }
}
