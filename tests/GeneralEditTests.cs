/*
 * These are xUnit tests for generalEdit. xUnit builds a new instance for each test, so every test
 * gets a freshly shown form holding one control, and Dispose disposes the form. Raise calls the
 * protected On... methods by reflection so that the inner box edt sees clicks and keys as if they
 * came from the window system. Parallel runs are turned off for the whole assembly.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono wants one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace galmezo.controls.Tests
{
    static class Raise
    {
        /// <summary>
        /// Raises a control's event through its protected On... method, as the window system would.
        /// </summary>
        public static void On(Control control, string method, EventArgs e)
        {
            // The lookup matches the exact runtime type of e, so a KeyEventArgs finds
            // OnKeyDown(KeyEventArgs).
            control.GetType()
                .GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }
    }

    public class GeneralEditTests : IDisposable
    {
        readonly Form form = new Form();
        readonly generalEdit edit = new generalEdit();

        public GeneralEditTests()
        {
            form.Controls.Add(edit);
            // Show creates the window handles, so events behave as they do in a running form.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        [Fact]
        public void ButtonBoxAndTextRaiseTheirEventsWithTheControlAsSender()
        {
            int buttonClicks = 0;
            object buttonSender = null, textSender = null, clickSender = null;
            edit.ButtonClick += (s, e) => { buttonClicks++; buttonSender = s; };
            edit.EditTextChanged += (s, e) => textSender = s;
            edit.EditClick += (s, e) => clickSender = s;

            edit.Button.PerformClick();
            // This public two-argument OnClick counts as a button click too, which is why two
            // clicks are expected below.
            edit.OnClick(null, EventArgs.Empty);
            edit.Text = "written";
            // A click on the inner box is expected to come out as EditClick, with the outer
            // control as sender.
            Raise.On(edit.edt, "OnClick", EventArgs.Empty);

            Assert.Equal(2, buttonClicks);
            Assert.Same(edit, buttonSender);
            Assert.Same(edit, textSender);
            Assert.Same(edit, clickSender);
            Assert.Equal("written", edit.edt.Text);
            // Text works in both directions: writing the inner box is read back through the outer
            // control.
            edit.edt.Text = "typed";
            Assert.Equal("typed", edit.Text);
        }

        [Fact]
        public void TypedKeysGetInOnlyWhileTheEditBoxIsEnabled()
        {
            // By default the box is enabled, so keys stay unhandled and reach it.
            Assert.False(KeyDownHandled());
            Assert.False(KeyPressHandled());

            // Disabling the box marks every key as handled, which swallows typing. Text set from
            // code still gets through, and ReadOnly is a separate switch.
            edit.EnableEditBox = false;
            Assert.True(KeyDownHandled());
            Assert.True(KeyPressHandled());
            edit.Text = "from code";
            Assert.Equal("from code", edit.edt.Text);
            Assert.False(edit.edt.ReadOnly);
            edit.ReadOnly = true;
            Assert.True(edit.edt.ReadOnly);
        }

        [Fact]
        public void BtnTextAndBtnImageSetTheButtonsFace()
        {
            Image image = new Bitmap(16, 16);
            edit.btnText = "Go";
            edit.btnImage = image;
            Assert.Equal("Go", edit.Button.Text);
            Assert.Same(image, edit.Button.Image);
        }

        /// <summary>
        /// Returns true when the control swallowed the key.
        /// </summary>
        bool KeyDownHandled()
        {
            KeyEventArgs e = new KeyEventArgs(Keys.A);
            Raise.On(edit.edt, "OnKeyDown", e);
            return e.Handled;
        }

        bool KeyPressHandled()
        {
            KeyPressEventArgs e = new KeyPressEventArgs('a');
            Raise.On(edit.edt, "OnKeyPress", e);
            return e.Handled;
        }
    }
}
