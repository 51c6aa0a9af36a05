/*
 * Checks what a first start sets up: English captions, and a data folder under HOME holding
 * team_db.db and a logo folder. It also checks that teams added to the database come back after a
 * restart, listed alphabetically in `listBox2`, since Bears sorts before Eagles though added
 * later, and also in `listBox3`.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SolneVan.Tests.App;

namespace SolneVan.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsCaptionsCopiesTheDatabaseAndListsTeams()
        {
            Form3 f = Start();
            Assert.Equal("Start", Text(f, "btnStart"));
            Assert.Equal("Correction (-1)", Text(f, "btnCorrectionHome"));
            Assert.Equal("Name:", Text(f, "lblName"));
            Assert.Equal("(optional)", Text(f, "lblOptional"));
            Assert.True(File.Exists(Path.Combine(Data, "team_db.db")));
            Assert.True(Directory.Exists(Path.Combine(Data, "logo")));

            foreach (string team in new[] { "Eagles", "Bears" })
            {
                Get<TextBox>(f, "txtAddTeam").Text = team;
                Click(f, "btnAddTeam");
            }
            f = Start(fresh: false);
            Assert.Equal(new object[] { "Bears", "Eagles" }, Get<ListBox>(f, "listBox2").Items.Cast<object>());
            Assert.Equal(2, Get<ListBox>(f, "listBox3").Items.Count);
        }
    }
}
