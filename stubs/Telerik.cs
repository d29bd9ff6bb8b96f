// Stand-in for Telerik.WinControls.UI, a commercial control suite that no registry here serves:
// the few controls FormMain uses, each on the plain Windows Forms control it resembles.
using System;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
   public class RadPageView : TabControl
   {
   }

   public class RadPageViewPage : TabPage
   {
   }

   public class RadButton : Button
   {
   }

   public class RadGroupBox : GroupBox
   {
   }

   public class StateChangedEventArgs : EventArgs
   {
   }

   public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

   /// <summary>
   /// A radio button whose ToggleStateChanged is raised whenever its checked state changes.
   /// </summary>
   public class RadRadioButton : RadioButton
   {
      public event StateChangedEventHandler ToggleStateChanged;

      public bool IsChecked
      {
         get
         {
            return Checked;
         }
         set
         {
            Checked = value;
         }
      }

      protected override void OnCheckedChanged(EventArgs e)
      {
         base.OnCheckedChanged(e);
         if (ToggleStateChanged != null)
         {
            ToggleStateChanged(this, new StateChangedEventArgs());
         }
      }
   }
}
