// Stand-in for System.Windows.Interactivity (the Blend SDK library, not served by any registry):
// only what WpfWordsLearner calls and what its XAML needs to attach behaviors and trigger actions.
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Markup;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// An object that can be attached to one DependencyObject at a time.
    /// </summary>
    public interface IAttachedObject
    {
        void Attach(DependencyObject dependencyObject);
        void Detach();
    }

    /// <summary>
    /// Attaches every item to the owner while the collection has one, and detaches removed items.
    /// </summary>
    public sealed class AttachedCollection<T> : Collection<T> where T : IAttachedObject
    {
        private DependencyObject m_owner = null;

        internal DependencyObject Owner
        {
            get { return m_owner; }
            set
            {
                foreach (T item in this)
                {
                    if (m_owner != null) item.Detach();
                    if (value != null) item.Attach(value);
                }
                m_owner = value;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (m_owner != null)
                item.Attach(m_owner);
        }

        protected override void RemoveItem(int index)
        {
            if (m_owner != null)
                this[index].Detach();
            base.RemoveItem(index);
        }
    }

    /// <summary>
    /// Attached collections of behaviors and triggers, created on first read as XAML does.
    /// </summary>
    public static class Interaction
    {
        public static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(AttachedCollection<IAttachedObject>), typeof(Interaction));

        public static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(AttachedCollection<IAttachedObject>), typeof(Interaction));

        public static AttachedCollection<IAttachedObject> GetBehaviors(DependencyObject obj)
        {
            return GetCollection(obj, BehaviorsProperty);
        }

        public static AttachedCollection<IAttachedObject> GetTriggers(DependencyObject obj)
        {
            return GetCollection(obj, TriggersProperty);
        }

        private static AttachedCollection<IAttachedObject> GetCollection(DependencyObject obj, DependencyProperty property)
        {
            AttachedCollection<IAttachedObject> collection = (AttachedCollection<IAttachedObject>)obj.GetValue(property);
            if (collection == null)
            {
                collection = new AttachedCollection<IAttachedObject>();
                collection.Owner = obj;
                obj.SetValue(property, collection);
            }
            return collection;
        }
    }

    public abstract class Behavior<T> : DependencyObject, IAttachedObject where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }

        public void Attach(DependencyObject dependencyObject)
        {
            // Replaces any object attached earlier without a check, whereas the library's Behavior
            // throws when attached to a second object.
            AssociatedObject = (T)dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }
    }

    public abstract class TriggerAction : DependencyObject, IAttachedObject
    {
        public abstract void Attach(DependencyObject dependencyObject);
        public abstract void Detach();

        internal void CallInvoke(object parameter)
        {
            // Invokes the action every time, whereas the library's TriggerAction has an IsEnabled
            // property and skips disabled actions.
            Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);
    }

    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }

        public override void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = (T)dependencyObject;
            OnAttached();
        }

        public override void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }
    }

    /// <summary>
    /// Invokes its actions, with the event's arguments, each time the attached object raises the
    /// event named EventName.
    /// </summary>
    [ContentProperty("Actions")]
    public class EventTrigger : DependencyObject, IAttachedObject
    {
        private readonly AttachedCollection<TriggerAction> m_actions = new AttachedCollection<TriggerAction>();
        private EventInfo m_event = null;
        private Delegate m_handler = null;

        /// <summary>
        /// Has no default here, so a trigger without EventName fails in Attach, whereas the
        /// library's EventTrigger defaults to the Loaded event.
        /// </summary>
        public string EventName { get; set; }

        public AttachedCollection<TriggerAction> Actions
        {
            get { return m_actions; }
        }

        public void Attach(DependencyObject dependencyObject)
        {
            m_event = dependencyObject.GetType().GetEvent(EventName);
            if (m_event == null)
                throw new ArgumentException(string.Format("{0} has no event {1}", dependencyObject.GetType().Name, EventName));
            m_handler = Delegate.CreateDelegate(m_event.EventHandlerType, this, typeof(EventTrigger).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance));
            m_event.AddEventHandler(dependencyObject, m_handler);
            m_actions.Owner = dependencyObject;
        }

        public void Detach()
        {
            m_event.RemoveEventHandler(m_actions.Owner, m_handler);
            m_actions.Owner = null;
        }

        private void OnEvent(object sender, EventArgs e)
        {
            foreach (TriggerAction action in m_actions)
                action.CallInvoke(e);
        }
    }
}
