/*
 * Checks the progress window: built with a maximum, it shows at once with its text, stays open
 * below that maximum, and is disposed once increments reach it.
 */
using Xunit;

namespace ExcelComm.Tests
{
    public class ProgressBarTests
    {
        [Fact]
        public void ProgressWindow_ShowsTextAndClosesAtMax()
        {
            // Maximum 3, so two single steps leave it open.
            var progress = new Form_ProgressBar(3, "Reading from excel...");
            Assert.True(progress.Visible);
            Assert.Equal("Reading from excel...", progress.Controls.Find("lbl_progressText", true)[0].Text);

            progress.IncrementProgress();
            progress.IncrementProgress();
            Assert.True(progress.Visible);
            // A step past the end still reaches max and closes the window.
            progress.IncrementProgress(5);
            Assert.True(progress.IsDisposed);

            // Built without a maximum, the window is not shown.
            Assert.False(new Form_ProgressBar("Reading from excel...").Visible);
        }
    }
}
