/*
 * These tests cover GeneralEditWithRollDownControl using TestRollDown, a roll-down whose
 * CloseRollDown and ShowPopUp the tests can raise. PopupOpen reports whether it sits in a visible
 * popup form. The host form is placed by hand at (100,100), and position checks compare the
 * popup's bounds with the button's screen rectangle from ButtonOnScreen. MoveForm shifts the host
 * and raises Move so the popup can follow it. Reflection reaches the protected handlers and the
 * shared static list rollDownControls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace galmezo.controls.Tests
{
    /// <summary>
    /// The caller's part, which the library leaves to its users: a roll-down whose own events the
    /// tests raise.
    /// </summary>
    class TestRollDown : UserControl, IRollDownControl
    {
        public event EventHandler CloseRollDown;
        public event EventHandler ShowPopUp;

        public TestRollDown()
        {
            Size = new Size(120, 80);
        }

        public bool PopupOpen
        {
            // The roll-down counts as open only while its parent is a visible Form. Once detached
            // or hidden, this is false.
            get { return Parent is Form && Parent.Visible; }
        }

        public void RaiseCloseRollDown()
        {
            // There is no null check, so a handler must already be attached when this runs.
            CloseRollDown(this, EventArgs.Empty);
        }

        public void RaiseShowPopUp()
        {
            ShowPopUp(this, EventArgs.Empty);
        }
    }

    public class RollDownTests : IDisposable
    {
        readonly Form form = new Form();
        readonly GeneralEditWithRollDownControl edit = new GeneralEditWithRollDownControl();
        readonly TestRollDown rollDown = new TestRollDown();

        public RollDownTests()
        {
            // With Manual start position the form keeps the Location given, which keeps the screen
            // coordinates predictable.
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(100, 100);
            form.Controls.Add(edit);
            // Assigned before the form shows, as a form's constructor would.
            edit.RollDownToShow = rollDown;
            form.Show();
        }

        public void Dispose()
        {
            // Closes any open popup, which is a separate form owned by this one, before the owner
            // is disposed.
            edit.HideRollDown();
            form.Dispose();
        }

        [Fact]
        public void ButtonOpensThePopupUnderTheButtonAndASecondClickClosesIt()
        {
            edit.Text = "box";
            edit.Button.PerformClick();

            Form popup = rollDown.FindForm();
            Assert.True(popup.Visible);
            Assert.Same(form, popup.Owner);
            Assert.Equal("box", rollDown.Text);
            // Below the button and flush with its right edge: the popup's Right equals the
            // button's Right, and its Top equals the button's Bottom.
            Assert.Equal(ButtonOnScreen().Right, popup.Right);
            Assert.Equal(ButtonOnScreen().Bottom, popup.Top);

            rollDown.Text = "chosen";
            // Text the roll-down chose wins over text typed into the box while the popup was open.
            // The second click closes it and writes "chosen" back.
            edit.Text = "typed meanwhile";
            edit.Button.PerformClick();
            Assert.False(popup.Visible);
            Assert.Equal("chosen", edit.Text);
        }

        [Fact]
        public void PopupOpensAboveTheButtonWhenItDoesNotFitBelow()
        {
            // Leaves only half the roll-down's height below the button. With a work area bottom of
            // 1000, a button bottom of 600 and a height of 80, the move is 360 pixels, leaving 40
            // pixels, so the popup must open above: Top = button Top − 80.
            MoveForm(Screen.FromControl(edit).WorkingArea.Bottom - ButtonOnScreen().Bottom - rollDown.Height / 2);
            edit.Button.PerformClick();
            Assert.Equal(ButtonOnScreen().Top - rollDown.Height, rollDown.FindForm().Top);
        }

        [Fact]
        public void FirstClickAssignsWhatOpensAndWithoutAHandlerNothingOpens()
        {
            GeneralEditWithRollDownControl bare = new GeneralEditWithRollDownControl();
            form.Controls.Add(bare);
            // With no roll-down and no FirstClick handler, a click opens nothing and
            // RollDownToShow stays null.
            bare.Button.PerformClick();
            Assert.Null(bare.RollDownToShow);

            TestRollDown assigned = new TestRollDown();
            int firstClicks = 0;
            bare.FirstClick += (s, e) => { firstClicks++; bare.RollDownToShow = assigned; };
            bare.Button.PerformClick();
            Assert.Equal(1, firstClicks);
            Assert.True(assigned.PopupOpen);
            bare.HideRollDown();
        }

        [Fact]
        public void RollDownEventsPushItsTextCloseAndOpenThePopup()
        {
            object sender = null;
            edit.EditTextChanged += (s, e) => sender = s;
            // The roll-down's TextChanged pushes its text into the edit, and EditTextChanged is
            // raised with the edit as sender.
            rollDown.Text = "pushed";
            Assert.Equal("pushed", edit.Text);
            Assert.Same(edit, sender);

            rollDown.RaiseShowPopUp();
            Assert.True(rollDown.PopupOpen);
            rollDown.RaiseCloseRollDown();
            Assert.False(rollDown.PopupOpen);
        }

        [Fact]
        public void PopupClosesOnABoxClickTheFormsDeactivateAndHiding()
        {
            edit.ShowRollDown();
            // Each of three things closes the popup on its own: a click in the box, deactivation
            // of the owner form, and hiding the edit.
            Raise.On(edit.edt, "OnClick", EventArgs.Empty);
            Assert.False(rollDown.PopupOpen);

            edit.ShowRollDown();
            Raise.On(form, "OnDeactivate", EventArgs.Empty);
            Assert.False(rollDown.PopupOpen);

            edit.ShowRollDown();
            edit.Hide();
            Assert.False(rollDown.PopupOpen);
        }

        [Fact]
        public void PopupFollowsTheFormAndARollDownAssignedBeforeShowLivesThroughMoves()
        {
            MoveForm(50);
            edit.ShowRollDown();
            // Opening after one move and checking after another shows the popup is placed again on
            // each Move, not only when it opens.
            MoveForm(30);
            Assert.Equal(ButtonOnScreen().Bottom, rollDown.FindForm().Top);
        }

        [Fact]
        public void HideAllClosesEveryPopupAndHideAllOthersAllButTheOneGiven()
        {
            GeneralEditWithRollDownControl other = new GeneralEditWithRollDownControl();
            TestRollDown otherRollDown = new TestRollDown();
            form.Controls.Add(other);
            other.RollDownToShow = otherRollDown;
            edit.ShowRollDown();
            other.ShowRollDown();

            // HideAllOthers closes every open popup except the given control's, while HideAll
            // closes them all.
            GeneralEditWithRollDownControl.HideAllOthers(edit);
            Assert.True(rollDown.PopupOpen);
            Assert.False(otherRollDown.PopupOpen);

            other.ShowRollDown();
            GeneralEditWithRollDownControl.HideAll();
            Assert.False(rollDown.PopupOpen);
            Assert.False(otherRollDown.PopupOpen);
        }

        [Fact]
        public void ClosingAFormClosesItsPopupAndReleasesTheControl()
        {
            Form other = new Form();
            GeneralEditWithRollDownControl opened = new GeneralEditWithRollDownControl();
            TestRollDown openedRollDown = new TestRollDown();
            other.Controls.Add(opened);
            opened.RollDownToShow = openedRollDown;
            other.Show();
            opened.ShowRollDown();
            Form popup = openedRollDown.FindForm();
            other.Close();

            Assert.True(popup.IsDisposed);
            GeneralEditWithRollDownControl.HideAll();
            // Reads the private static list shared by every instance; closing a form must drop its
            // control from it.
            List<UserControl> shared = (List<UserControl>)typeof(GeneralEditWithRollDownControl)
                .GetField("rollDownControls", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Assert.DoesNotContain(opened, shared);
        }

        [Fact]
        public void RollDownToShowRefusesAControlWithoutIRollDownControlAndIgnoresNull()
        {
            // xUnit's Assert.Throws matches the exact type, so only a plain Exception passes here.
            Assert.Throws<Exception>(() => edit.RollDownToShow = new UserControl());
            // A null assignment is ignored, and the earlier roll-down stays in place.
            edit.RollDownToShow = null;
            Assert.Same(rollDown, edit.RollDownToShow);
        }

        [Fact]
        public void BackColorPassesToTheBox()
        {
            edit.BackColor = Color.Yellow;
            Assert.Equal(Color.Yellow, edit.edt.BackColor);
        }

        Rectangle ButtonOnScreen()
        {
            return edit.Button.RectangleToScreen(edit.Button.ClientRectangle);
        }

        /// <summary>
        /// Under Mono the Move raised by setting Location comes before the window has moved on the
        /// X server: let the messages run, then raise Move as the window system would for a drag.
        /// </summary>
        void MoveForm(int down)
        {
            // Setting Top raises Move too early; DoEvents lets the window actually move before
            // Move is raised again.
            form.Top += down;
            Application.DoEvents();
            Raise.On(form, "OnMove", EventArgs.Empty);
        }
    }
}
