// Stand-in for the device's display and touch screen (no device): a plain text view of the top page of the shown Forms app
// (with the views of the renderers that the app exports for its elements), and the user's touches and keys as commands
// that act through the Xamarin.Forms API, or on a renderer's views, on the main thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The screen of the shown activity. Pages appear and disappear as the shown page changes (checked every
    /// frame while the activity is resumed), and the alerts that pages raise wait here for an answer.
    /// Commands: show, tap, type, pick, select, answer, back, wait, push (the launcher handles quit).
    /// </summary>
    public sealed class Screen
    {
        const int FRAME_MILLISECONDS = 100;
        const string PROMPT_FIELD = "prompt";

        readonly Handler m_mainHandler = new Handler(Looper.MainLooper);
        readonly global::Android.App.Activity m_activity;
        readonly Application m_application;
        // The open alerts, action sheets and prompts, the last one on top; the text typed into each prompt.
        readonly List<object> m_alerts = new List<object>();
        readonly Dictionary<PromptArguments, string> m_promptValues = new Dictionary<PromptArguments, string>();
        List<Page> m_shownPages = new List<Page>();
        int m_frames;
        bool m_resumed;

        internal Screen(global::Android.App.Activity activity, Application application)
        {
            m_activity = activity;
            m_application = application;
            Current = this;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => OpenAlert(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => OpenAlert(args));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, args) => OpenAlert(args));
        }

        /// <summary>
        /// The screen of the activity that loaded an app last.
        /// </summary>
        public static Screen Current { get; private set; }

        /// <summary>
        /// Runs one command line and returns what it prints: the screen for show, otherwise one result line.
        /// </summary>
        public string Execute(string line)
        {
            string command = NextWord(line.Trim(), out string rest);
            switch (command)
            {
                case "":
                    return "";
                case "wait":
                    if (!double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) || seconds < 0)
                        return "wait: give the seconds, e.g. wait 2";
                    Thread.Sleep(TimeSpan.FromSeconds(seconds));
                    return "wait: " + rest + " s";
                case "push":
                    // A push message comes to the app from outside, not through the main thread.
                    var service = global::Firebase.Messaging.FirebaseMessagingService.Deliver(m_activity.GetType().Assembly, Unquote(rest));
                    return service == null ? "push: the app has no service for com.google.firebase.MESSAGING_EVENT"
                        : "push: " + Quote(Unquote(rest)) + " delivered to " + service.Name;
                default:
                    return OnMainThread(() => ExecuteOnMainThread(command, rest));
            }
        }

        internal void Resume()
        {
            m_resumed = true;
            int frames = ++m_frames;
            Refresh();
            // Page changes are found by polling each frame, so Appearing and Disappearing come up
            // to one frame after a navigation call, or when the next command refreshes.
            Device.StartTimer(TimeSpan.FromMilliseconds(FRAME_MILLISECONDS), () =>
            {
                if (!m_resumed || frames != m_frames)
                    return false;
                // An exception from a frame is written to the error stream and the frames go on,
                // where on a device an unhandled exception on the main thread ends the app.
                try { Refresh(); }
                catch (Exception ex) { Console.Error.WriteLine("Unhandled exception on the main thread: " + ex); }
                return true;
            });
        }

        internal void Pause() => m_resumed = false;

        internal void Close()
        {
            Pause();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
            if (Current == this)
                Current = null;
        }

        /// <summary>
        /// The back key as Forms' Android platform passes it on: to the top modal page (popped when it does not
        /// handle it), else to the main page. False when nothing handled it.
        /// </summary>
        internal bool SendBackButtonPressed()
        {
            Page main = m_application.MainPage;
            if (main == null)
                return false;
            IReadOnlyList<Page> modals = main.Navigation.ModalStack;
            if (modals.Count > 0)
            {
                if (!modals[modals.Count - 1].SendBackButtonPressed())
                    main.Navigation.PopModalAsync();
                return true;
            }
            return main.SendBackButtonPressed();
        }

        string OnMainThread(Func<string> func)
        {
            var done = new TaskCompletionSource<string>();
            m_mainHandler.Post(() =>
            {
                // A failing command gives its exception as the result line, and the app keeps
                // running.
                try { done.SetResult(func()); }
                catch (Exception ex) { done.SetResult("error: " + ex); }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        string ExecuteOnMainThread(string command, string rest)
        {
            Refresh();
            try
            {
                switch (command)
                {
                    case "show": return Show();
                    case "tap": return Tap(rest);
                    case "type": return Type(rest);
                    case "pick": return Choose("pick", rest);
                    case "select": return Choose("select", rest);
                    case "answer": return Answer(rest);
                    case "back": return Back();
                    default: return "unknown command \"" + command + "\" (show, tap, type, pick, select, answer, back, wait, push, quit)";
                }
            }
            finally
            {
                Refresh();
            }
        }

        void OpenAlert(object args)
        {
            if (Device.IsInvokeRequired)
                m_mainHandler.Post(() => m_alerts.Add(args));
            else
                m_alerts.Add(args);
        }

        // The pages on the screen, outermost first: the top modal page (else the main page) and the pages shown inside it.
        List<Page> ShownPages()
        {
            var pages = new List<Page>();
            Page page = m_application.MainPage;
            if (page == null)
                return pages;
            IReadOnlyList<Page> modals = page.Navigation.ModalStack;
            if (modals.Count > 0)
                page = modals[modals.Count - 1];
            while (page != null)
            {
                pages.Add(page);
                if (page is FlyoutPage flyout)
                    page = flyout.Detail;
                else if (page is IPageContainer<Page> container)
                    page = container.CurrentPage;
                else
                    page = null;
            }
            return pages;
        }

        // What the platform does when the shown pages change: the pages that left disappear, the new ones appear.
        void Refresh()
        {
            List<Page> shown = ShownPages();
            List<Page> before = m_shownPages;
            m_shownPages = shown;
            for (int i = before.Count - 1; i >= 0; i--)
            {
                if (!shown.Contains(before[i]))
                    before[i].SendDisappearing();
            }
            foreach (Page page in shown)
                page.IsPlatformEnabled = true;
            foreach (Page page in shown)
            {
                if (!before.Contains(page))
                    page.SendAppearing();
            }
            // Renderers are made only for the innermost shown page and what it holds; the
            // navigation, tabbed and flyout pages around it get none, though a device has a
            // renderer for each.
            if (shown.Count > 0)
                MakeRenderers(shown[shown.Count - 1]);
        }

        // What the platform does for the elements on screen: each gets the renderer that the app exports for it
        // once, laid out on the whole screen when it hosts views of its own (a page's).
        void MakeRenderers(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element is VisualElement shown && Platform.GetRenderer(shown) == null)
            {
                IVisualElementRenderer renderer = Platform.CreateRendererWithContext(shown, m_activity);
                // Only a page's renderer is laid out, once, at the display size and with no
                // measure call first; Android measures every view before laying it out.
                if (renderer != null && element is Page)
                {
                    var size = new global::Android.Graphics.Point();
                    m_activity.WindowManager.DefaultDisplay.GetSize(size);
                    renderer.View.Layout(0, 0, size.X, size.Y);
                }
            }
            foreach (Element child in ((IElementController)element).LogicalChildren)
                MakeRenderers(child);
        }

        string Show()
        {
            var lines = Read().Select(item => item.Line).ToList();
            foreach (object alert in m_alerts)
            {
                switch (alert)
                {
                    case AlertArguments a:
                        lines.Add("alert " + Quote(a.Title) + " " + Quote(a.Message) + Buttons(a.Accept, a.Cancel));
                        break;
                    case ActionSheetArguments s:
                        lines.Add("action sheet " + Quote(s.Title) + Buttons(new[] { s.Destruction }.Concat(SheetButtons(s)).Concat(new[] { s.Cancel }).ToArray()));
                        break;
                    case PromptArguments p:
                        lines.Add("prompt " + Quote(p.Title) + " " + Quote(p.Message) + Buttons(p.Accept, p.Cancel));
                        lines.Add("  Entry " + PROMPT_FIELD + " " + Quote(PromptValue(p)) + (string.IsNullOrEmpty(p.Placeholder) ? "" : " placeholder=" + Quote(p.Placeholder)));
                        break;
                }
            }
            return string.Join(System.Environment.NewLine, lines);
        }

        string Tap(string target)
        {
            if (m_alerts.Count > 0)
                return "tap: an alert is open (answer it, or back)";
            List<ScreenItem> items = Read();
            ScreenItem item = (Unquote(target).Contains("/") ? FindField(items, Unquote(target)) : null) ?? Find(items, Unquote(target), true);
            if (item == null)
                return "tap: nothing called or showing " + Quote(Unquote(target));
            if (item.Native != null)
                return "tap: " + TapNative(item);
            switch (item.Kind)
            {
                case ScreenItem.TAB:
                    ((TabbedPage)item.List).CurrentPage = (Page)item.Element;
                    return "tap: tab " + Quote(item.Text);
                case ScreenItem.TOOLBAR:
                    var toolbarItem = (ToolbarItem)item.Element;
                    if (!toolbarItem.IsEnabled)
                        return "tap: " + item.Title + " is disabled";
                    ((IMenuItemController)toolbarItem).Activate();
                    return "tap: " + item.Title;
                case ScreenItem.ROW:
                    ScreenItem inner = Find(item.Inner, Unquote(target), false);
                    string tapped = inner != null ? TapElement(inner.Element) : null;
                    return tapped != null ? "tap: " + tapped + " in row " + item.Row : "tap: " + SelectRow(item);
                default:
                    return "tap: " + (TapElement(item.Element) ?? item.Title + ": nothing happens");
            }
        }

        // Taps the element as Android would: a button clicks, a switch or check box toggles, otherwise the tap
        // gestures of the element or of its nearest view that has any fire. Null when nothing takes the tap.
        static string TapElement(Element element)
        {
            if (element is VisualElement visual && !visual.IsEnabled)
                return Title(element) + " is disabled";
            switch (element)
            {
                case Button button:
                    // Only Clicked is raised; a touch on a button on a device also raises Pressed
                    // and Released.
                    button.SendClicked();
                    return Title(element) + " clicked";
                case ImageButton imageButton:
                    imageButton.SendClicked();
                    return Title(element) + " clicked";
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return Title(element) + (toggle.IsToggled ? " on" : " off");
                case CheckBox checkBox:
                    checkBox.IsChecked = !checkBox.IsChecked;
                    return Title(element) + (checkBox.IsChecked ? " checked" : " unchecked");
                case RadioButton radio:
                    radio.IsChecked = true;
                    return Title(element) + " checked";
            }
            PropertyInfo isChecked = PropertyOf(element, "IsChecked");
            if (isChecked != null && isChecked.CanWrite && (isChecked.PropertyType == typeof(bool) || isChecked.PropertyType == typeof(bool?)))
            {
                bool value = !(isChecked.GetValue(element) as bool? ?? false);
                isChecked.SetValue(element, value);
                return Title(element) + (value ? " checked" : " unchecked");
            }
            for (Element e = element; e is View view; e = e.Parent)
            {
                var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                if (taps.Count == 0)
                    continue;
                // Each recognizer fires once, whatever its NumberOfTapsRequired, so one that asks
                // for a double tap fires on a single tap here.
                foreach (TapGestureRecognizer tap in taps)
                    tap.SendTapped(view);
                return Title(element) + " tapped";
            }
            return null;
        }

        // A touch on a view of a renderer: a check box toggles, then the view's click runs.
        static string TapNative(ScreenItem item)
        {
            if (item.Native is global::Android.Widget.CheckBox checkBox)
                checkBox.Checked = !checkBox.Checked;
            return item.Line.Trim() + (item.Native.PerformClick() ? " clicked" : ": nothing happens");
        }

        string Type(string rest)
        {
            string name = Unquote(NextWord(rest, out string text));
            text = Unquote(text);
            PromptArguments prompt = m_alerts.LastOrDefault() as PromptArguments;
            if (prompt != null && name == PROMPT_FIELD)
            {
                m_promptValues[prompt] = prompt.MaxLength > 0 && text.Length > prompt.MaxLength ? text.Substring(0, prompt.MaxLength) : text;
                return "type: prompt " + Quote(m_promptValues[prompt]);
            }
            if (m_alerts.Count > 0)
                return "type: an alert is open (answer it, or back)";
            ScreenItem item = FindField(Read(), name);
            if (item == null)
                return "type: no field called " + Quote(name);
            if (item.Element is VisualElement visual && !visual.IsEnabled)
                return "type: " + item.Title + " is disabled";
            if (item.Element is InputView input)
            {
                if (input.IsReadOnly)
                    return "type: " + item.Title + " is read-only";
                // The field takes the focus, gets the text and loses the focus, as when the user
                // moves on to the next field.
                var controller = (IVisualElementController)input;
                controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                // The whole text lands in one assignment, so TextChanged fires once with it;
                // typing on a device changes Text key by key.
                input.Text = input.MaxLength >= 0 && text.Length > input.MaxLength ? text.Substring(0, input.MaxLength) : text;
                controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                return "type: " + Title(input) + " = " + Quote(input.Text);
            }
            // A signature pad takes strokes, as a finger draws them: each stroke's points "x,y x,y", strokes apart by ';'.
            PropertyInfo strokesProperty = PropertyOf(item.Element, "Strokes");
            if (strokesProperty?.PropertyType == typeof(IEnumerable<IEnumerable<Point>>))
            {
                strokesProperty.SetValue(item.Element, text.Split(';').Select(stroke => stroke.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(point => point.Split(',').Select(xy => double.Parse(xy, CultureInfo.InvariantCulture)).ToArray())
                    .Select(xy => new Point(xy[0], xy[1])).ToArray()).ToArray());
                return "type: " + item.Title + " drawn, strokes: " + text.Split(';').Length;
            }
            PropertyInfo textProperty = PropertyOf(item.Element, "Text");
            if (textProperty == null || !textProperty.CanWrite || textProperty.PropertyType != typeof(string))
                return "type: " + item.Title + " takes no text";
            textProperty.SetValue(item.Element, text);
            return "type: " + item.Title + " = " + Quote(text);
        }

        // pick and select: a picker's item, a date or time, or a row of a list or of any view with ItemsSource. NAME is
        // the element's name, text or placeholder, or the type of an unnamed view (RadDataGrid).
        string Choose(string command, string rest)
        {
            if (m_alerts.Count > 0)
                return command + ": an alert is open (answer it, or back)";
            string name = Unquote(NextWord(rest, out string choice));
            choice = Unquote(choice);
            List<ScreenItem> items = Read();
            ScreenItem item = items.FirstOrDefault(i => i.Kind == ScreenItem.ELEMENT && Same(i.Name, name))
                ?? items.FirstOrDefault(i => i.Kind == ScreenItem.ELEMENT && (Same(i.Text, name) || Same(i.Placeholder, name)))
                ?? items.FirstOrDefault(i => i.Kind == ScreenItem.ELEMENT && i.Name == null && Same(i.Element.GetType().Name, name));
            if (item == null)
                return command + ": nothing called " + Quote(name);
            if (item.Element is VisualElement visual && !visual.IsEnabled)
                return command + ": " + item.Title + " is disabled";
            switch (item.Element)
            {
                case DatePicker datePicker:
                    if (!DateTime.TryParse(choice, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime date)
                        && !DateTime.TryParse(choice, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                        return command + ": not a date: " + Quote(choice);
                    if (date.Date < datePicker.MinimumDate || date.Date > datePicker.MaximumDate)
                        return command + ": " + date.ToShortDateString() + " is out of range";
                    datePicker.Date = date.Date;
                    return command + ": " + Title(datePicker) + " = " + datePicker.Date.ToString(datePicker.Format);
                case TimePicker timePicker:
                    if (!TimeSpan.TryParse(choice, CultureInfo.InvariantCulture, out TimeSpan time))
                        return command + ": not a time: " + Quote(choice);
                    timePicker.Time = time;
                    return command + ": " + Title(timePicker) + " = " + timePicker.Time;
            }
            var rows = items.Where(i => i.Kind == ScreenItem.ROW && i.List == item.Element).ToList();
            if (rows.Count == 0)
                return command + ": " + item.Title + " has no rows";
            ScreenItem row = int.TryParse(choice, NumberStyles.Integer, CultureInfo.InvariantCulture, out int index)
                ? rows.FirstOrDefault(r => r.Row == index)
                : Find(rows, choice, true);
            if (row == null)
                return command + ": " + item.Title + " has no row " + Quote(choice);
            // A picker drawn by the app's renderer is picked in its spinner: opened, then the row chosen.
            var spinner = NativeViews(item.Element as VisualElement).OfType<global::Android.Widget.Spinner>().FirstOrDefault();
            if (spinner != null)
            {
                spinner.PerformClick();
                spinner.SetSelection(row.Row);
                return command + ": row " + row.Row + " " + Quote(row.Text) + " of " + item.Title + " picked in " + spinner.GetType().Name;
            }
            return command + ": " + SelectRow(row);
        }

        // The views of the element's renderer, in tree order.
        static IEnumerable<global::Android.Views.View> NativeViews(VisualElement element)
        {
            IVisualElementRenderer renderer = element == null ? null : Platform.GetRenderer(element);
            var views = new List<global::Android.Views.View>();
            if (renderer != null)
                AddViews(renderer.View, views);
            views.Remove(renderer?.View);
            return views;
        }

        static void AddViews(global::Android.Views.View view, List<global::Android.Views.View> views)
        {
            // Only Gone views are left out, so an Invisible view is listed and can be tapped,
            // though Android neither draws it nor sends it touches.
            if (view.Visibility == global::Android.Views.ViewStates.Gone)
                return;
            views.Add(view);
            if (view is global::Android.Views.ViewGroup group)
                foreach (global::Android.Views.View child in group.Children)
                    AddViews(child, views);
        }

        // What a touch on a row does: a picker takes the item, a ListView taps the row (selection and ItemTapped),
        // a CollectionView selects as its SelectionMode says, any other view gets its SelectedItem set.
        static string SelectRow(ScreenItem row)
        {
            string what = "row " + row.Row + " " + Quote(row.Text) + " of " + Title(row.List);
            switch (row.List)
            {
                case Picker picker:
                    picker.SelectedIndex = row.Row;
                    return what + " picked";
                case ListView listView:
                    listView.NotifyRowTapped(row.Row, (Cell)row.Element);
                    return what + " tapped";
                case SelectableItemsView selectable:
                    switch (selectable.SelectionMode)
                    {
                        case SelectionMode.Single:
                            selectable.SelectedItem = row.Item;
                            return what + " selected";
                        case SelectionMode.Multiple:
                            if (selectable.SelectedItems.Contains(row.Item))
                            {
                                selectable.SelectedItems.Remove(row.Item);
                                return what + " unselected";
                            }
                            selectable.SelectedItems.Add(row.Item);
                            return what + " selected";
                        default:
                            return what + ": selection is off";
                    }
            }
            PropertyInfo selected = PropertyOf(row.List, "SelectedItem");
            if (selected == null || !selected.CanWrite)
                return what + ": it takes no selection";
            selected.SetValue(row.List, row.Item);
            return what + " selected";
        }

        string Answer(string rest)
        {
            string button = Unquote(rest);
            for (int i = m_alerts.Count - 1; i >= 0; i--)
            {
                object alert = m_alerts[i];
                switch (alert)
                {
                    case AlertArguments a when Same(a.Accept, button) || Same(a.Cancel, button):
                        m_alerts.RemoveAt(i);
                        a.SetResult(Same(a.Accept, button));
                        return "answer: " + Quote(Same(a.Accept, button) ? a.Accept : a.Cancel) + " to alert " + Quote(a.Title);
                    case ActionSheetArguments s when SheetButtons(s).Concat(new[] { s.Cancel, s.Destruction }).Any(b => Same(b, button)):
                        string chosen = SheetButtons(s).Concat(new[] { s.Cancel, s.Destruction }).First(b => Same(b, button));
                        m_alerts.RemoveAt(i);
                        s.SetResult(chosen);
                        return "answer: " + Quote(chosen) + " to action sheet " + Quote(s.Title);
                    case PromptArguments p when Same(p.Accept, button) || Same(p.Cancel, button):
                        string value = Same(p.Accept, button) ? PromptValue(p) : null;
                        m_alerts.RemoveAt(i);
                        m_promptValues.Remove(p);
                        p.SetResult(value);
                        return "answer: " + Quote(value != null ? p.Accept : p.Cancel) + " to prompt " + Quote(p.Title) + (value != null ? " with " + Quote(value) : "");
                }
            }
            return m_alerts.Count == 0 ? "answer: no alert is open" : "answer: no open alert has the button " + Quote(button);
        }

        // The back key: it cancels the top alert, otherwise it goes to the activity.
        string Back()
        {
            if (m_alerts.Count > 0)
            {
                object alert = m_alerts[m_alerts.Count - 1];
                m_alerts.RemoveAt(m_alerts.Count - 1);
                switch (alert)
                {
                    case AlertArguments a: a.SetResult(false); break;
                    case ActionSheetArguments s: s.SetResult(null); break;
                    case PromptArguments p: m_promptValues.Remove(p); p.SetResult(null); break;
                }
                return "back: alert cancelled";
            }
            m_activity.OnBackPressed();
            if (m_activity.IsFinishing)
                return "back: the activity finished";
            Page top = ShownPages().LastOrDefault();
            return "back: on " + (top == null ? "no page" : Title(top));
        }

        static IEnumerable<string> SheetButtons(ActionSheetArguments sheet) => sheet.Buttons ?? Enumerable.Empty<string>();

        string PromptValue(PromptArguments prompt) =>
            m_promptValues.TryGetValue(prompt, out string value) ? value : prompt.InitialValue ?? "";

        // The screen as lines: the top page, its tabs and toolbar items, then each visible element in tree order.
        List<ScreenItem> Read()
        {
            var items = new List<ScreenItem>();
            List<Page> shown = ShownPages();
            if (shown.Count == 0)
                return items;
            Page top = shown[shown.Count - 1];
            var names = new Dictionary<Element, string>();
            AddFieldNames(top, names);
            items.Add(new ScreenItem(ScreenItem.PAGE, top, "page " + top.GetType().Name + " " + Quote(top.Title)) { Text = top.Title });
            foreach (TabbedPage tabbed in shown.OfType<TabbedPage>())
            {
                foreach (Page child in tabbed.Children)
                {
                    string line = "tab " + Quote(child.Title) + (child == tabbed.CurrentPage ? " *" : "");
                    items.Add(new ScreenItem(ScreenItem.TAB, child, line) { Text = child.Title, List = tabbed });
                }
            }
            foreach (ToolbarItem toolbarItem in shown.SelectMany(p => p.ToolbarItems))
            {
                string name = NameOf(toolbarItem, names);
                string line = "toolbar" + (name != null ? " " + name : "") + " " + Quote(toolbarItem.Text) + (toolbarItem.IsEnabled ? "" : " disabled");
                items.Add(new ScreenItem(ScreenItem.TOOLBAR, toolbarItem, line) { Name = name, Text = toolbarItem.Text });
            }
            // A page drawn by the app's renderer shows the renderer's views.
            foreach (global::Android.Views.View view in NativeViews(top))
            {
                // Only text and image views of a renderer are listed, so its other views cannot be
                // named, shown or tapped.
                if (!(view is global::Android.Widget.TextView) && !(view is global::Android.Widget.ImageView))
                    continue;
                string name = global::Android.Content.Res.Resources.GetResourceEntryName("Id", view.Id);
                string text = (view as global::Android.Widget.TextView)?.Text;
                string line = view.GetType().Name + (name != null ? " " + name : "") + (text != null ? " " + Quote(text) : "")
                    + (view is global::Android.Widget.CheckBox box ? (box.Checked ? " checked" : " unchecked") : "");
                items.Add(new ScreenItem(ScreenItem.ELEMENT, null, line) { Name = name, Text = text, Native = view });
            }
            // The page's frame from its ControlTemplate, with the content in its ContentPresenter, or the content.
            if (top is ContentPage content)
                foreach (Element child in ((IElementController)content).LogicalChildren)
                    Walk(child, names, items, "");
            return items;
        }

        static void Walk(Element element, Dictionary<Element, string> names, List<ScreenItem> items, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element is ActivityIndicator indicator && !indicator.IsRunning)
                return;
            if (element is Page || element is TemplatedView)
                AddFieldNames(element, names);

            var item = new ScreenItem(ScreenItem.ELEMENT, element, null) { Name = NameOf(element, names) };
            bool leaf = true;
            IEnumerable rows = null;
            object template = null;
            switch (element)
            {
                case Label label:
                    item.Text = label.Text ?? label.FormattedText?.ToString();
                    break;
                case Button button:
                    item.Text = button.Text;
                    break;
                case ImageButton imageButton:
                    item.Text = SourceText(imageButton.Source);
                    break;
                case Image image:
                    item.Text = SourceText(image.Source);
                    break;
                case Entry entry:
                    item.Text = entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text ?? "";
                    item.Placeholder = entry.Placeholder;
                    break;
                case Editor editor:
                    item.Text = editor.Text ?? "";
                    item.Placeholder = editor.Placeholder;
                    break;
                case SearchBar searchBar:
                    item.Text = searchBar.Text ?? "";
                    item.Placeholder = searchBar.Placeholder;
                    break;
                case Picker picker:
                    item.Text = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
                    item.Placeholder = picker.Title;
                    rows = picker.Items;
                    break;
                case DatePicker datePicker:
                    item.Text = datePicker.Date.ToString(datePicker.Format);
                    break;
                case TimePicker timePicker:
                    item.Text = DateTime.Today.Add(timePicker.Time).ToString(timePicker.Format);
                    break;
                case Switch toggle:
                    item.State = toggle.IsToggled ? "on" : "off";
                    break;
                case CheckBox checkBox:
                    item.State = checkBox.IsChecked ? "checked" : "unchecked";
                    break;
                case RadioButton radio:
                    item.Text = radio.Content?.ToString();
                    item.State = radio.IsChecked ? "checked" : "unchecked";
                    break;
                case Slider slider:
                    item.State = "value=" + slider.Value.ToString(CultureInfo.InvariantCulture);
                    break;
                case Stepper stepper:
                    item.State = "value=" + stepper.Value.ToString(CultureInfo.InvariantCulture);
                    break;
                case ProgressBar progressBar:
                    item.State = "progress=" + progressBar.Progress.ToString("0.##", CultureInfo.InvariantCulture);
                    break;
                case ActivityIndicator _:
                    item.State = "running";
                    break;
                case WebView webView:
                    item.Text = (webView.Source as UrlWebViewSource)?.Url;
                    break;
                case ListView listView:
                    rows = listView.TemplatedItems;
                    break;
                case ItemsView itemsView:
                    rows = itemsView.ItemsSource;
                    template = itemsView.ItemTemplate;
                    break;
                case TextCell textCell:
                    item.Text = string.IsNullOrEmpty(textCell.Detail) ? textCell.Text : textCell.Text + " | " + textCell.Detail;
                    break;
                case SwitchCell switchCell:
                    item.Text = switchCell.Text;
                    item.State = switchCell.On ? "on" : "off";
                    break;
                case EntryCell entryCell:
                    item.Text = entryCell.Text ?? "";
                    item.Placeholder = entryCell.Label;
                    break;
                case Layout layout when PropertyOf(layout, "ItemsSource") != null:
                    // A layout that holds a row view per item (a data grid's rows).
                    rows = PropertyOf(layout, "ItemsSource").GetValue(layout) as IEnumerable;
                    leaf = rows != null;
                    break;
                case ViewCell _:
                case Layout _:
                case BoxView _:
                    leaf = false;
                    break;
                default:
                    PropertyInfo text = PropertyOf(element, "Text");
                    if (text != null && text.PropertyType == typeof(string))
                        item.Text = (string)text.GetValue(element) ?? "";
                    PropertyInfo isChecked = PropertyOf(element, "IsChecked");
                    if (isChecked != null && (isChecked.PropertyType == typeof(bool) || isChecked.PropertyType == typeof(bool?)))
                        item.State = isChecked.GetValue(element) as bool? == true ? "checked" : "unchecked";
                    rows = PropertyOf(element, "ItemsSource")?.GetValue(element) as IEnumerable;
                    template = PropertyOf(element, "ItemTemplate")?.GetValue(element);
                    leaf = rows != null || item.Text != null || item.State != null;
                    break;
            }

            // Containers show as lines only when they take taps or have a name.
            bool tappable = element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();
            if (leaf || tappable || (item.Name != null && !(element is Cell)))
            {
                item.Line = indent + Describe(element, item, tappable);
                items.Add(item);
            }
            // A Telerik popup attached to the element (RadPopup.Popup) shows while it is open, drawn over the page.
            if (PopupOf(element) is VisualElement popup && PropertyOf(popup, "IsOpen")?.GetValue(popup) as bool? == true)
                Walk(popup, names, items, indent + "  ");
            if (rows != null)
            {
                AddRows(element, rows, template, items, indent + "  ");
                return;
            }
            if (leaf)
                return;
            foreach (Element child in ((IElementController)element).LogicalChildren)
                Walk(child, names, items, indent);
        }

        static void AddRows(Element list, IEnumerable rows, object template, List<ScreenItem> items, string indent)
        {
            object selected = list is Picker ? null : PropertyOf(list, "SelectedItem")?.GetValue(list);
            int index = 0;
            foreach (object row in rows)
            {
                Element realized = row is Cell ? null : RealizedRow(list, row);
                Element content = row as Cell ?? realized ?? RowContent(template, row, list);
                object rowItem = row is Cell cell ? cell.BindingContext : row;
                var inner = new List<ScreenItem>();
                if (content != null)
                    Walk(content, new Dictionary<Element, string>(), inner, "");
                string shown = string.Join(" | ", inner.Where(i => !string.IsNullOrEmpty(i.Text)).Select(i => i.Text));
                // A grid's row shows what the cells that the grid drew show, then its item's values.
                string text = content == null ? ItemText(rowItem)
                    : realized != null ? (shown.Length > 0 ? shown + " | " : "") + ItemText(rowItem)
                    : shown;
                bool isSelected = selected != null && Equals(selected, rowItem)
                    || list is Picker picker && picker.SelectedIndex == index
                    || list is SelectableItemsView multiple && multiple.SelectionMode == SelectionMode.Multiple && multiple.SelectedItems.Contains(rowItem);
                string line = indent + "[" + index + "] " + text + (isSelected ? " *" : "");
                items.Add(new ScreenItem(ScreenItem.ROW, content, line) { Text = text, List = list, Row = index, Item = rowItem, Inner = inner });
                index++;
            }
        }

        // The view that the list made itself for the row's item, if it holds one.
        static Element RealizedRow(Element list, object row) =>
            ((IElementController)list).LogicalChildren.FirstOrDefault(child => child.BindingContext != null && Equals(child.BindingContext, row));

        // A row as the list's item template draws it, bound to the row's item.
        static Element RowContent(object template, object row, Element list)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(row, list);
            if (!(template is DataTemplate dataTemplate) || !(dataTemplate.CreateContent() is Element content))
                return null;
            // A row that the list has not realized gets a new view from the template on every
            // Read, so state held only in that view does not last from one command to the next.
            content.BindingContext = row;
            // As the platform's adapter does, the row's view is the list's child.
            content.Parent = list;
            return content;
        }

        // An item without a template: its ToString, or for a plain object its public simple values.
        static string ItemText(object item)
        {
            if (item == null)
                return "";
            string text = item.ToString();
            if (text != item.GetType().ToString())
                return text;
            var values = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType))
                .Select(p => p.Name + "=" + p.GetValue(item));
            return string.Join(", ", values);
        }

        static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }

        static string Describe(Element element, ScreenItem item, bool tappable)
        {
            string line = element.GetType().Name;
            if (item.Name != null)
                line += " " + item.Name;
            if (item.Text != null)
                line += " " + Quote(item.Text);
            if (!string.IsNullOrEmpty(item.Placeholder))
                line += " placeholder=" + Quote(item.Placeholder);
            if (item.State != null)
                line += " " + item.State;
            if (tappable)
                line += " [tap]";
            if (element is VisualElement visual && !visual.IsEnabled)
                line += " disabled";
            if (element is VisualElement rendered && Platform.GetRenderer(rendered) is IVisualElementRenderer renderer)
                line += " (" + renderer.GetType().Name + ")";
            return line;
        }

        // The name of an element: its StyleId or AutomationId, else the x:Name field that holds it.
        static string NameOf(Element element, Dictionary<Element, string> names)
        {
            if (!string.IsNullOrEmpty(element.StyleId))
                return element.StyleId;
            if (!string.IsNullOrEmpty(element.AutomationId))
                return element.AutomationId;
            return names.TryGetValue(element, out string name) ? name : null;
        }

        static void AddFieldNames(Element owner, Dictionary<Element, string> names)
        {
            for (Type type = owner.GetType(); type != null && type.Assembly != typeof(Element).Assembly; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.Name.Contains("<") || !typeof(Element).IsAssignableFrom(field.FieldType))
                        continue;
                    if (field.GetValue(owner) is Element element && !names.ContainsKey(element))
                        names[element] = field.Name;
                }
            }
        }

        // The field called NAME (its name, else its placeholder, else the kind of an unnamed view, else its text); ROW/NAME for a
        // field in a row of a list (ROW as select takes it: the row's index or text); NAME#N for the Nth such field.
        static ScreenItem FindField(List<ScreenItem> items, string name)
        {
            int slash = name.LastIndexOf('/');
            if (slash > 0)
            {
                string rowName = name.Substring(0, slash);
                var rows = items.Where(i => i.Kind == ScreenItem.ROW).ToList();
                ScreenItem row = int.TryParse(rowName, NumberStyles.Integer, CultureInfo.InvariantCulture, out int index)
                    ? rows.FirstOrDefault(r => r.Row == index)
                    : Find(rows, rowName, true);
                if (row == null)
                    return null;
                items = row.Inner;
                name = name.Substring(slash + 1);
            }
            int hash = name.LastIndexOf('#');
            int n = 1;
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                name = name.Substring(0, hash);
            else
                n = 1;
            var fields = items.Where(i => i.Kind == ScreenItem.ELEMENT).ToList();
            var matches = fields.Where(i => Same(i.Name, name)).ToList();
            if (matches.Count == 0)
                matches = fields.Where(i => Same(i.Placeholder, name)).ToList();
            if (matches.Count == 0)
                matches = fields.Where(i => i.Name == null && Same(i.Element.GetType().Name, name)).ToList();
            if (matches.Count == 0)
                matches = fields.Where(i => Same(i.Text, name)).ToList();
            return n >= 1 && n <= matches.Count ? matches[n - 1] : null;
        }

        // The item called by that name, else showing that text (exactly), else an unnamed one of that kind, else a row
        // holding such an item (a selected row first), else showing that text as a part.
        static ScreenItem Find(List<ScreenItem> items, string target, bool withRows)
        {
            var candidates = items.Where(i => i.Kind != ScreenItem.PAGE && (withRows || i.Kind != ScreenItem.ROW)).ToList();
            return candidates.FirstOrDefault(i => Same(i.Name, target))
                ?? candidates.FirstOrDefault(i => Same(i.Text, target))
                ?? candidates.FirstOrDefault(i => i.Kind == ScreenItem.ELEMENT && IsKind(i, target))
                ?? candidates.Where(i => i.Kind == ScreenItem.ROW && i.Inner.Any(inner => Same(inner.Text, target) || Same(inner.Name, target) || IsKind(inner, target)))
                    .OrderByDescending(row => Equals(PropertyOf(row.List, "SelectedItem")?.GetValue(row.List), row.Item)).FirstOrDefault()
                ?? candidates.FirstOrDefault(i => !string.IsNullOrEmpty(i.Text) && !string.IsNullOrEmpty(target)
                    && i.Text.IndexOf(target, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        static bool IsKind(ScreenItem item, string kind) => item.Name == null && item.Element != null && Same(item.Element.GetType().Name, kind);

        static string Title(Element element)
        {
            string text = element is Page page ? page.Title
                : element is Button button ? button.Text
                : element is Label label ? label.Text
                : element is MenuItem menuItem ? menuItem.Text
                : null;
            string name = !string.IsNullOrEmpty(element.StyleId) ? element.StyleId : element.AutomationId;
            return element.GetType().Name + (string.IsNullOrEmpty(name) ? "" : " " + name) + (text != null ? " " + Quote(text) : "");
        }

        static string SourceText(ImageSource source) =>
            source is FileImageSource file ? file.File
            : source is UriImageSource uri ? uri.Uri?.ToString()
            : null;

        static BindableProperty mg_popupProperty;

        // The value of Telerik's attached RadPopup.Popup property on the element, once the app has loaded Telerik.
        static object PopupOf(Element element)
        {
            mg_popupProperty = mg_popupProperty ?? AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType("Telerik.XamarinForms.Primitives.RadPopup")).FirstOrDefault(t => t != null)
                ?.GetField("PopupProperty")?.GetValue(null) as BindableProperty;
            return mg_popupProperty == null ? null : element.GetValue(mg_popupProperty);
        }

        static PropertyInfo PropertyOf(object target, string name) =>
            target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);

        static string Buttons(params string[] buttons) =>
            string.Concat(buttons.Where(b => !string.IsNullOrEmpty(b)).Select(b => " [" + b + "]"));

        static bool Same(string a, string b) => !string.IsNullOrEmpty(a) && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        static string Quote(string text) => "\"" + (text ?? "").Replace("\n", "\\n") + "\"";

        static string Unquote(string text)
        {
            text = text.Trim();
            return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
        }

        // The first word (or "quoted words") of the text, and the rest after it.
        static string NextWord(string text, out string rest)
        {
            text = text.TrimStart();
            int end = text.StartsWith("\"") ? text.IndexOf('"', 1) + 1 : text.IndexOf(' ');
            if (end <= 0)
                end = text.Length;
            rest = text.Substring(end).Trim();
            return text.Substring(0, end);
        }

        sealed class ScreenItem
        {
            public const string PAGE = "page";
            public const string TAB = "tab";
            public const string TOOLBAR = "toolbar";
            public const string ELEMENT = "element";
            public const string ROW = "row";

            public ScreenItem(string kind, Element element, string line)
            {
                Kind = kind;
                Element = element;
                Line = line;
            }

            public string Kind { get; }
            // The element; for a row, its cell or its template's content (null for a plain item).
            public Element Element { get; }
            public string Line { get; set; }
            public string Name { get; set; }
            public string Text { get; set; }
            public string Placeholder { get; set; }
            public string State { get; set; }
            // For a row or a tab: the list or the tabbed page, the row's index and item, the lines inside the row.
            public Element List { get; set; }
            public int Row { get; set; } = -1;
            public object Item { get; set; }
            public List<ScreenItem> Inner { get; set; } = new List<ScreenItem>();
            // A view of a renderer (Element is null then).
            public global::Android.Views.View Native { get; set; }

            public string Title => Element != null ? Screen.Title(Element) : Native != null ? Line.Trim() : Quote(Text);
        }
    }
}
