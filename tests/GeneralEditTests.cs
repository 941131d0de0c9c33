using System;
using System.Windows.Forms;
using galmezo.controls;
using Xunit;

// Windows Forms under Mono wants one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace galmezo.controls.Tests
{
    public class GeneralEditTests
    {
        [Fact]
        public void ButtonClickRaisesButtonClickWithTheControlAsSender()
        {
            using (Form form = new Form())
            {
                generalEdit edit = new generalEdit();
                form.Controls.Add(edit);
                form.Show();
                object sender = null;
                edit.ButtonClick += (s, e) => sender = s;
                edit.Button.PerformClick();
                Assert.Same(edit, sender);
            }
        }
    }
}
