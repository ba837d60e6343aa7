/*
 * Stand-in for System.Windows.Interactivity, which no package registry serves. It holds only what
 * the program uses: Interaction.Triggers, EventTrigger, TriggerAction, TargetedTriggerAction<T>
 * and InvokeCommandAction. Triggers and actions are Freezables in Freezable collections, so a
 * Binding on an action sees the DataContext of the element the triggers are attached to.
 */
using System.Collections.Specialized;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Markup;

namespace System.Windows.Interactivity
{
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            TriggerCollection triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection(obj);
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }

    /// <summary>
    /// Attaches each trigger added to it to the element that owns the collection.
    /// </summary>
    public class TriggerCollection : FreezableCollection<EventTrigger>
    {
        private readonly DependencyObject associatedObject;

        internal TriggerCollection(DependencyObject obj)
        {
            associatedObject = obj;
            ((INotifyCollectionChanged)this).CollectionChanged += (sender, e) =>
            {
                if (e.NewItems != null)
                    foreach (EventTrigger trigger in e.NewItems)
                        trigger.Attach(associatedObject);
            };
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TriggerCollection(associatedObject);
        }
    }

    /// <summary>
    /// Runs its actions when the element raises the event named by EventName.
    /// </summary>
    [ContentProperty("Actions")]
    public class EventTrigger : Freezable
    {
        // A dependency property, so that the actions get this trigger as their inheritance context.
        private static readonly DependencyProperty ActionsProperty = DependencyProperty.Register(
            "Actions", typeof(FreezableCollection<TriggerAction>), typeof(EventTrigger));

        public EventTrigger()
        {
            SetValue(ActionsProperty, new FreezableCollection<TriggerAction>());
        }

        private DependencyObject associatedObject;
        private string eventName;

        /// <summary>
        /// XAML may set the name before or after it adds the trigger to the collection; the handler
        /// is added once both are known.
        /// </summary>
        public string EventName
        {
            get { return eventName; }
            set
            {
                eventName = value;
                AddHandler();
            }
        }

        public FreezableCollection<TriggerAction> Actions
        {
            get { return (FreezableCollection<TriggerAction>)GetValue(ActionsProperty); }
        }

        internal void Attach(DependencyObject obj)
        {
            associatedObject = obj;
            AddHandler();
        }

        private void AddHandler()
        {
            if (associatedObject == null || eventName == null)
                return;
            EventInfo eventInfo = associatedObject.GetType().GetEvent(eventName);
            eventInfo.AddEventHandler(associatedObject, Delegate.CreateDelegate(eventInfo.EventHandlerType, this,
                typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic)));
        }

        private void OnEvent(object sender, EventArgs e)
        {
            foreach (TriggerAction action in Actions)
            {
                action.AssociatedObject = associatedObject;
                action.CallInvoke(e);
            }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new EventTrigger();
        }
    }

    public abstract class TriggerAction : Freezable
    {
        protected internal DependencyObject AssociatedObject { get; internal set; }

        internal void CallInvoke(object parameter)
        {
            Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    /// <summary>
    /// An action on the element named by TargetName, or on the element the trigger is attached to
    /// when no name is given.
    /// </summary>
    public abstract class TargetedTriggerAction<T> : TriggerAction where T : class
    {
        public string TargetName { get; set; }

        protected T Target
        {
            get
            {
                if (string.IsNullOrEmpty(TargetName))
                    return AssociatedObject as T;
                return (AssociatedObject as FrameworkElement)?.FindName(TargetName) as T;
            }
        }
    }

    public class InvokeCommandAction : TriggerAction
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(InvokeCommandAction));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            if (Command != null && Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }
}
