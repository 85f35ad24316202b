/*
 * Tests a save-as command with a stub dialog whose confirmation can be switched off and a
 * replaceable write function. Any message the command shows is recorded in a field. xUnit builds a
 * new instance per test, so each test gets its own temp path, deleted before and after.
 */
using System;
using System.IO;
using IdentityIntegration.ViewModels;
using WPFCommonFiles.DataTypes;
using WPFSharedFiles.Dialogs;
using Xunit;

namespace IdentityIntegration.Tests
{
    public class SaveAsCommandTests : IDisposable
    {
        private class SaveFileDialog : ISaveFileDialogWrapper
        {
            public bool Chosen { get; set; } = true;
            public string Filter { get; set; }
            public string FileName { get; set; }
            public void CreateFileDialog() { }
            public bool ShowDialog() => Chosen;
        }

        private readonly SaveFileDialog _dialog = new SaveFileDialog { FileName = Path.GetTempFileName() };
        private string _shownMessage;

        public SaveAsCommandTests()
        {
            // GetTempFileName creates an empty file, so removing it lets the cancel test rely on
            // the file being absent.
            File.Delete(_dialog.FileName);
        }

        public void Dispose()
        {
            File.Delete(_dialog.FileName);
        }

        private SaveAsCommand CreateCommand(WriteAllTextFunction writeAllText)
        {
            // Only the message text is kept and the image is ignored, so a null field means
            // nothing was shown.
            return new SaveAsCommand(_dialog, writeAllText, (message, image) => _shownMessage = message);
        }

        [Fact]
        public void SavesTheParameterToTheChosenFile()
        {
            CreateCommand(File.WriteAllText).Execute("certificate request");

            Assert.Equal("certificate request", File.ReadAllText(_dialog.FileName));
            Assert.Contains("*.txt", _dialog.Filter);
            Assert.Null(_shownMessage);
        }

        [Fact]
        public void CancelledDialogWritesNothing()
        {
            _dialog.Chosen = false;

            CreateCommand(File.WriteAllText).Execute("certificate request");

            Assert.False(File.Exists(_dialog.FileName));
        }

        [Fact]
        public void FailingWriteIsReported()
        {
            // This test passes only if the command catches the IOException and reports it rather
            // than letting it escape.
            CreateCommand((path, contents) => throw new IOException()).Execute("certificate request");

            Assert.NotNull(_shownMessage);
        }

        [Fact]
        public void NullParameterThrows()
        {
            Assert.Throws<ArgumentNullException>(() => CreateCommand(File.WriteAllText).Execute(null));
        }
    }
}
