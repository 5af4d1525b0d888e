/*
 * Subclasses TextBlock with an empty constructor, so it behaves exactly like TextBlock.
 */
using System.Windows.Markup;


namespace Dynacom.MyControls
{
    internal class MyTextBlock : System.Windows.Controls.TextBlock
    {
        #region constractors
        public MyTextBlock()
        {

            

        }
        #endregion constractors


    }


}
