/*
 * Checks how Form1 lists and loads the cards the driver stub finds. Each test gives Show the lines
 * of a cards file (device ID, base, temperature, status byte, name). The asserts then read the
 * card list, the message text, the result labels and which of the COS and watchdog groups is
 * enabled, both after the first load and after later selections.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WDMSample.Tests
{
    public class CardSearchTests : FormTest
    {
        [Fact]
        public void StartListsTheCardsAndLoadsCardZero()
        {
            Show(CosCard, WatchdogCard);

            // These are not the names in the cards file, so the form's own names for device IDs
            // E60 and 22C0 are checked, in file order.
            Assert.Equal(new Object[] { "PCI-DIO-48S Parallel Digital I/O Card", "Watchdog card" }, Find<ComboBox>("comboBoxCard").Items.Cast<Object>());
            Assert.StartsWith(CosText, TextOf("textBoxMessage"));
            Assert.True(Find<GroupBox>("groupBoxCOS").Enabled);
            Assert.False(Find<GroupBox>("groupBoxWDG").Enabled);
        }

        [Fact]
        public void SelectingACardShowsItsOwnTextCountAndGroups()
        {
            Show(CosCard, WatchdogCard);
            Click("btnDetectGeneric");
            // The line names card 0 only, so the stub's wait for that card takes it and the count
            // shows one.
            Irq("0");
            Assert.True(Until(() => TextOf("labelGeneric") == "  1"));
            ComboBox cards = Find<ComboBox>("comboBoxCard");

            cards.SelectedIndex = 1;
            Assert.StartsWith("AIOWDM provides generic IRQ-handling functions for all cards and special functions for watchdog cards", TextOf("textBoxMessage"));
            // Card 1 has taken no IRQ, so both labels are empty; switching back must bring card
            // 0's count back.
            Assert.Equal("", TextOf("labelGeneric"));
            Assert.Equal("", TextOf("labelCOS"));
            Assert.False(Find<GroupBox>("groupBoxCOS").Enabled);
            Assert.True(Find<GroupBox>("groupBoxWDG").Enabled);

            cards.SelectedIndex = 0;
            Assert.StartsWith(CosText, TextOf("textBoxMessage"));
            Assert.Equal("  1", TextOf("labelGeneric"));
            Assert.Equal("00 00 00 00 00 00 ", TextOf("labelCOS"));
            Assert.True(Find<GroupBox>("groupBoxCOS").Enabled);
        }

        [Fact]
        public void SingleCardThatSelectsInItsCaseIsLoadedWhole()
        {
            // 2EE0 is the only line, so it is loaded at once, and its COS label holds three zero
            // bytes, not the six of device ID E60.
            Show("2EE0 D000 0 0 DIO card");

            Assert.True(Find<GroupBox>("groupBoxCOS").Enabled);
            Assert.Equal("00 00 00 ", TextOf("labelCOS"));
        }

        [Fact]
        public void RelayCardAfterACosCardIsListedOnceWithNoSpecialGroup()
        {
            Show(CosCard, "F02 D800 0 0 Relay card");
            ComboBox cards = Find<ComboBox>("comboBoxCard");
            Assert.Equal(new Object[] { "PCI-DIO-48S Parallel Digital I/O Card", "PCIe-IIRO-8 Digital I/O Card" }, cards.Items.Cast<Object>());
            Assert.True(Find<GroupBox>("groupBoxCOS").Enabled);

            cards.SelectedIndex = 1;

            Assert.StartsWith("AIOWDM provides generic IRQ-handling functions for all cards. ", TextOf("textBoxMessage"));
            Assert.False(Find<GroupBox>("groupBoxCOS").Enabled);
            Assert.False(Find<GroupBox>("groupBoxWDG").Enabled);
        }

        [Fact]
        public void UnknownCardBeforeACosCardLeavesTheListOnTheCosCard()
        {
            Show("1234 D000 0 0 Other card", CosCard);

            Assert.Equal(new Object[] { "PCI-DIO-48S Parallel Digital I/O Card" }, Find<ComboBox>("comboBoxCard").Items.Cast<Object>());
            Assert.StartsWith(CosText, TextOf("textBoxMessage"));
            Assert.True(Find<GroupBox>("groupBoxCOS").Enabled);
        }

        [Fact]
        public void NoCardsFileWarnsAndFindsNoCard()
        {
            // Armed before Show, since the warning box opens and closes within Show, and the
            // timer's ticks run in that box's own message loop.
            var captions = Answer("OK");
            // No arguments, so no cards file is written: the stub's InPortB then gives 0xAA55 and
            // GetNumCards finds no lines.
            Show();

            Assert.Equal(new[] { "Warning" }, captions);
            Assert.Equal(new Object[] { "No Card Found" }, Find<ComboBox>("comboBoxCard").Items.Cast<Object>());
            Assert.False(Find<ComboBox>("comboBoxCard").Enabled);
            Assert.StartsWith("No cards were found!", TextOf("textBoxMessage"));
        }

        [Fact]
        public void OnlyUnknownCardsFindNoValidCard()
        {
            Show("1234 D000 0 0 Other card");

            Assert.Equal(new Object[] { "No Valid Card Found" }, Find<ComboBox>("comboBoxCard").Items.Cast<Object>());
            Assert.StartsWith("No valid card was found!", TextOf("textBoxMessage"));
        }
    }
}
