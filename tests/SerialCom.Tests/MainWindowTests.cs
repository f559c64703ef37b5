/*
 * Checks how the main window switches between its four panel forms and how it handles Escape,
 * using Ui's reflection helpers to reach private fields and handlers. Each test gets a freshly
 * shown window from Ui.NewWindow through the field initializer, and Dispose releases it.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace SerialCom.Tests
{
    public class MainWindowTests : IDisposable
    {
        readonly Converter_Form window = Ui.NewWindow();

        public void Dispose()
        {
            window.Dispose();
        }

        /// <summary>
        /// Panels are read by field name as Form objects, so a misnamed field makes GetField return
        /// null and the test fails with an exception.
        /// </summary>
        bool Shown(string panel)
        {
            return Ui.Get<Form>(window, panel).Visible;
        }

        [Fact]
        public void OpensWithTheBasicSetupPanel()
        {
            Assert.True(Shown("videoWallSetup"));
            Assert.False(Shown("videoWallAdvanced") || Shown("videoWallDaisy") || Shown("vdeoWallSystem"));
        }

        [Theory]
        [InlineData("Btn_Advanced", "videoWallAdvanced", false)]
        [InlineData("Btn_Advanced_Vertical", "videoWallAdvanced", true)]
        [InlineData("Btn_Daisy", "videoWallDaisy", false)]
        [InlineData("Btn_System", "vdeoWallSystem", false)]
        [InlineData("Btn_Setup", "videoWallSetup", false)]
        public void EachTabShowsItsPanelAlone(string button, string panel, bool verticalGroup)
        {
            // Setup is already showing at start, so the Setup case first switches to System to
            // make its own click observable.
            if (button == "Btn_Setup") Ui.Click(window, "Btn_System");
            Ui.Click(window, button);

            foreach (string other in new[] { "videoWallSetup", "videoWallAdvanced", "videoWallDaisy", "vdeoWallSystem" })
            {
                Assert.Equal(other == panel, Shown(other));
            }
            // Only the vertical Advanced button shows GB_Vertical; every other case expects that
            // group hidden.
            Assert.Equal(verticalGroup, Ui.Get<GroupBox>(window.videoWallAdvanced, "GB_Vertical").Visible);
        }

        [Fact]
        public void EscapeAsksBeforeClosing()
        {
            // The first Escape is answered Cancel, so the window must stay up after its prompt is
            // recorded.
            Ui.Run(() => Ui.Call(window, "Converter_Form_KeyDown", window, new KeyEventArgs(Keys.Escape)), reply: DialogResult.Cancel);
            Assert.Equal(new[] { "Close software?" }, Ui.Messages);
            Assert.True(window.Visible);

            // The second Escape takes the default OK reply, after which the window is either
            // disposed or hidden.
            Ui.Run(() => Ui.Call(window, "Converter_Form_KeyDown", window, new KeyEventArgs(Keys.Escape)));
            Assert.True(window.IsDisposed || !window.Visible);
        }
    }
}
