/*
 * Moves keyboard focus to the target control when its trigger fires, and writes a debug line
 * instead when no target was resolved.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace N플레이스트래픽증가프로그램.Views
{
    public class SetFocusTrigger : TargetedTriggerAction<Control>
    {
        protected override void Invoke(object parameter)
        {
            if (Target == null)
            {
                Debug.WriteLine("Target == null");
            }
            else
            {
                // Focus returns whether focus moved; that result is ignored here.
                Target.Focus();
            }
        }
    }
}
