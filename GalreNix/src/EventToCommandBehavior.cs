/*
 * Attaches to a Xamarin.Forms view, finds the event named in EventName by reflection, and hooks a
 * handler that passes the event's arguments to Command. OnAttachedTo copies the view's binding
 * context and follows its changes, so the Command binding resolves against the same view model as
 * the view. OnDetachingFrom unhooks both.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Runs Command, with the event's arguments, each time the view raises the event named
    /// EventName (e.g. a grid's SelectionChanged). The Command binding reads the view's binding
    /// context.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null);
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior), null);

        EventInfo eventInfo;
        Delegate eventHandler;

        public string EventName { get => (string)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            // A Behavior does not take its view's binding context by itself, so it is copied here
            // and kept in step by OnViewBindingContextChanged.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            AttachEvent(bindable);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            DetachEvent(bindable);
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            base.OnDetachingFrom(bindable);
        }

        protected virtual void AttachEvent(View bindable)
        {
            // EventName must be set before attaching. GetRuntimeEvent also finds inherited public
            // events, and an unknown name throws ArgumentException from the attach.
            eventInfo = bindable.GetType().GetRuntimeEvent(EventName);
            if (eventInfo == null)
                throw new ArgumentException(bindable.GetType().Name + " has no event " + EventName);
            // Binds OnEvent to this instance using the event's own handler type. This works for
            // any handler whose arguments are a reference type, because OnEvent accepts object for
            // both parameters.
            eventHandler = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent)).CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(bindable, eventHandler);
        }

        protected virtual void DetachEvent(View bindable)
        {
            // eventInfo is null when the attach never found the event, so there is nothing to
            // remove.
            eventInfo?.RemoveEventHandler(bindable, eventHandler);
        }

        void OnViewBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = ((BindableObject)sender).BindingContext;
        }

        protected void OnEvent(object sender, object eventArgs)
        {
            // CanExecute gets the same arguments as Execute. A false result or an unbound Command
            // drops the event silently.
            if (Command != null && Command.CanExecute(eventArgs))
                Command.Execute(eventArgs);
        }
    }
}
