// 替身：终端控件库 Alnonex.Framework.UserControls 的键盘精灵（证券代码输入框），这里是普通文本框。
using System.Windows.Controls;

namespace Alnonex.Framework.UserControls
{
    /// <summary>
    /// 键盘精灵
    /// </summary>
    public class KeyboardSprite : TextBox
    {
    }
}
