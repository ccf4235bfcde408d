/*
 * Helpers that the test classes share to start windows and reach into them. Dtm and DataFile give
 * each test its own temporary copy of StandInData.xml, which can be edited first. Show builds the
 * frame's form through Program.CreateForm and pumps messages so the load code runs. Get and Call
 * read members and call methods that are not public by walking the type's base classes. Find,
 * MessageBoxes, TypeInto and DownloadFirstDevice act as a user would. The assembly attribute turns
 * off parallel test runs, because windows, Console.Out and the shared Config.xml are process-wide.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using FrameStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CANopenCommDTM.Tests
{
    /// <summary>
    /// Starts the windows with the host stand-in, as FrameStandIn does.
    /// </summary>
    static class Host
    {
        /// <summary>
        /// Every call writes a new temp file named with a Guid, so edits made by one test never
        /// reach another. When edit is null, the data is copied unchanged.
        /// </summary>
        public static string DataFile(Action<XmlElement> edit)
        {
            XmlDocument data = new XmlDocument();
            data.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInData.xml"));
            if (edit != null)
                edit(data.DocumentElement);
            string path = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid() + ".xml");
            data.Save(path);
            return path;
        }

        public static StandInDtm Dtm(Action<XmlElement> edit = null)
        {
            return new StandInDtm(DataFile(edit));
        }

        /// <summary>Shows the window in the frame's form and lets it load.</summary>
        public static Form Show(string mode, StandInDtm dtm, out StandInRuntime runtime)
        {
            // The runtime is built before the form, so tests that need it can take it through the
            // out parameter.
            runtime = new StandInRuntime(dtm);
            Form form = Program.CreateForm(mode, dtm, runtime);
            form.Show();
            // Processes pending messages so Load handlers and deferred layout run before the test
            // reads any control.
            Application.DoEvents();
            return form;
        }

        public static Form Show(string mode, StandInDtm dtm)
        {
            StandInRuntime runtime;
            return Show(mode, dtm, out runtime);
        }

        public static T Window<T>(Form form) where T : Control
        {
            // Only the form's direct children are searched; a window nested deeper is not found.
            foreach (Control control in form.Controls)
                if (control is T)
                    return (T)control;
            throw new InvalidOperationException("no window");
        }

        public static T Get<T>(object target, string name)
        {
            // Each level is searched with DeclaredOnly, moving from the concrete type to its
            // bases, so private fields of base classes are reached. At each level a field is found
            // before a property of the same name.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (property != null)
                    return (T)property.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                // GetMethod by name alone needs the name to be unique within the declaring type;
                // overloads there make it throw AmbiguousMatchException.
                MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (method != null)
                    return method.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        /// <summary>The first control of that type inside the control.</summary>
        public static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                // Depth-first: a child is checked before its own descendants, and the first match
                // in Controls order wins. Returns null when nothing matches.
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The frame's log while the action runs.</summary>
        public static string FrameLog(Action action)
        {
            // Output written to the console during the action goes into the StringWriter. The old
            // writer is put back even when the action throws.
            TextWriter previous = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(previous);
            }
            return log.ToString();
        }

        /// <summary>
        /// Runs the action and answers every message box it shows; returns their texts.
        /// </summary>
        public static System.Collections.Generic.List<string> MessageBoxes(Action action, DialogResult answer)
        {
            System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
            // A Windows Forms timer ticks on the UI thread while a modal message box runs its own
            // message loop, so the handler can answer the box that blocks action().
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The open forms are copied first, because answering a box closes it while the
                // loop is running.
                foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (open.GetType().Name == "MessageBoxForm" && open.Visible)
                    {
                        // The box's text is read from its private msgbox_text field, and setting
                        // DialogResult closes the box with the given answer.
                        texts.Add(Get<string>(open, "msgbox_text"));
                        open.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return texts;
        }

        /// <summary>Types into the text box of a dc control and leaves it.</summary>
        public static void TypeInto(JaldeMex.DtmGuiLibrary.dcTextBox box, string text)
        {
            // Setting Text from code does not raise Leave, so OnLeave is called directly to run
            // the validation and storing that leaving the box triggers.
            box.dscTextBox1.Text = text;
            Call(box.dscTextBox1, "OnLeave", EventArgs.Empty);
        }

        /// <summary>Ticks the first device on the device download page and downloads.</summary>
        public static void DownloadFirstDevice(Control page)
        {
            // Column 3 is the download tick column; only row 0 is ticked.
            Get<DataGridView>(page, "dataGridViewDevices").Rows[0].Cells[3].Value = true;
            Get<Button>(page, "buttonDownload").PerformClick();
        }

        public static void Close(Form form)
        {
            form.Close();
            form.Dispose();
        }
    }
}
