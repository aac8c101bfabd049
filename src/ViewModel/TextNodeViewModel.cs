/*
 * Free-text diagram node that starts with black, normal-weight, size 11 text and a prompt to edit
 * it; it sets no device property.
 */
using System.Windows;

namespace NetworkDesignTool.ViewModel
{
   public class TextNodeViewModel:NodeViewModel
   {
       public TextNodeViewModel():base()
       {
           Foreground = "#000000";
           FontWeight = FontWeights.Normal;
           TextSize = 11;
           Text = "Edit text in the box.";
       }
   }
}
