// Tags, actions, contacts and the I/O controls of the main window, run through the
// client's own handlers, against the RTU stand-in where the job talks to the device.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Stubs;
using GalroRa.WinMLib.Controls;
using GalroRa.WipomClient.Forms;
using GalroRa.WipomClient.Helpers;
using Xunit;

/// <summary>
/// Tests open dialogs through main-window handlers and act inside them through Action&lt;Form&gt;
/// answers. They then check the project and, where a device is online, what a probe reads back.
/// </summary>
public class TagsActionsContactsTests : ClientTest
{
    /// <summary>
    /// Runs a main-window click handler, with the answers given in order to the dialogs it opens.
    /// It returns the dialogs that were recorded, so a test can count them.
    /// </summary>
    private List<string> Click(string handler, params object[] answers)
    {
        using (var dialogs = ClientKit.Answer(answers))
        {
            ClientKit.Call(_Form, handler, _Form, EventArgs.Empty);
            return dialogs.Dialogs;
        }
    }

    private void Select(string listView, int row)
    {
        var list = ClientKit.Get<ListView>(_Form, listView);
        // The list keeps a selection only while its tab is shown.
        ClientKit.Get<TabControl>(_Form, "_ctrlTabs").SelectedTab = (TabPage)list.Parent;
        // Clearing first makes the given row the only one selected.
        list.SelectedIndices.Clear();
        list.Items[row].Selected = true;
        // DoEvents lets the selection change be handled before a handler reads the selection.
        Application.DoEvents();
    }

    /// <summary>A tag put in the project as the tags list shows it, selected.</summary>
    private TagConfig SelectedTag(byte type, int addr)
    {
        // The name is built from the address, so address 30001 gives 'T30001'.
        var tag = new TagConfig { Name = "T" + addr, Type = type, Addr = addr };
        _Form.DeviceCfg.AddTag(tag);
        ClientKit.Call(_Form, "UpdateTagsList", -1);
        // Row 0 is selected, so this relies on the new tag being listed first.
        Select("_ctrlTagsList", 0);
        return tag;
    }

    /// <summary>
    /// Builds a dialog answer that types into one box and then runs the dialog's accept handler,
    /// Accept_OnClick unless another is named.
    /// </summary>
    private static Action<Form> Fill(string textBox, string text, string accept = "Accept_OnClick")
    {
        return f =>
        {
            ClientKit.Get<TextBox>(f, textBox).Text = text;
            ClientKit.Call(f, accept, f, EventArgs.Empty);
        };
    }

    [Fact]
    public void TagAddedThenDeletedThroughTheTagsHandlersReachesTheDevice()
    {
        Online(DialogResult.No);
        // The add dialog gets the name Level and is accepted. The tag reaches the device with the
        // id the project gave it, and no Apply is called.
        Click("TagsAdd_OnClick", Fill("_ctrlTagName", "Level"));
        var tag = _Form.DeviceCfg.Tags.Single(t => t.Name == "Level");
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Contains(probe.ReadTags(), t => t.Id == tag.Id && t.Name == "Level");

        Select("_ctrlTagsList", 0);
        // Two answers are given to the delete: Yes, then OK. Like the add, the delete reaches the
        // device with no Apply.
        Click("TagsDelete_OnClick", DialogResult.Yes, DialogResult.OK);
        Assert.Empty(_Form.DeviceCfg.Tags);
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Empty(probe.ReadTags());
    }

    [Fact]
    public void ScanTurnedOffForOneModbusTagIsOfferedForTheOtherTagsOfItsRtu()
    {
        Online(DialogResult.No);
        foreach (var name in new[] { "Flow", "Pressure" })
            _Form.DeviceCfg.AddTag(new TagConfig { Name = name, Type = (byte)TagType.WRTU_TAG_TYPE_MB, mbRtu = 5, mbRegister = 40001, IsScanEnabled = true });
        ClientKit.Call(_Form, "UpdateTagsList", -1);
        Select("_ctrlTagsList", 0);

        // The edit dialog unticks scan and is accepted. The Yes that follows accepts the offer to
        // turn scan off for the other tag of RTU 5.
        var dialogs = Click("TagsEdit_OnClick", (Action<Form>)(f =>
        {
            ClientKit.Get<CheckBox>(f, "_ctrlEnableScan").Checked = false;
            ClientKit.Call(f, "Accept_OnClick", f, EventArgs.Empty);
        }), DialogResult.Yes);

        Assert.Equal(2, dialogs.Count);     // the tag dialog, then "Disable other tags for this RTU ?"
        Assert.All(_Form.DeviceCfg.Tags, t => Assert.False(t.IsScanEnabled));
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.All(probe.ReadTags(), t => Assert.False(t.IsScanEnabled));
    }

    [Fact]
    public void TheTagDialogShowsTheCountsOfAScaledModbusTagsRegister()
    {
        Online(DialogResult.No);
        using (var probe = ClientKit.Probe(_Rtu))
            probe.ModbusClient.WriteRegister(42001, 1234);
        var tag = SelectedTag((byte)TagType.WRTU_TAG_TYPE_MB, 0);
        // The project holds this same object, so these changes are what the edit dialog opens
        // with.
        tag.mbRtu = 5; tag.mbRegisterType = 3; tag.mbRegister = 42001;
        tag.ScalingInfo.IsEnabled = true;

        string counts = null;
        Click("TagsEdit_OnClick", (Action<Form>)(f =>
        {
            // OnTimer is called by hand for one refresh instead of waiting on the dialog's timer.
            // With scaling on, the counts label still shows the raw register value.
            ClientKit.Call(f, "OnTimer", f, EventArgs.Empty);
            counts = ClientKit.Get<Label>(f, "_ctrlCurrentCounts").Text;
            f.DialogResult = DialogResult.Cancel;
        }), DialogResult.Yes);
        Assert.Equal("1234", counts);
    }

    [Fact]
    public void ValueMapTextTypedIntoTheCellEditorReachesTheProject()
    {
        Online(DialogResult.No);
        var tag = SelectedTag((byte)TagType.WRTU_TAG_TYPE_AI, 30001);
        Control shownAtCell = null;
        Click("TagsEdit_OnClick", (Action<Form>)(f =>
        {
            // The values-map tab is selected first, so the list is on screen and the point found
            // below lies over it.
            ClientKit.Get<TabControl>(f, "_ctrlTagCfgTabs").SelectedTab = ClientKit.Get<TabPage>(f, "_tabValuesMap");
            ClientKit.Get<CheckBox>(f, "_ctrlEnableVMap").Checked = true;
            ClientKit.Call(f, "OnClick_AddVMapItem", f, EventArgs.Empty);     // the row "0 / ---"
            var list = ClientKit.Get<ListViewEx>(f, "_ctrlValueMapList");
            Rectangle row = list.Items[0].Bounds;
            // The point lies 20 pixels into the second column, at half the row's height, so it
            // falls on the text cell of row 0.
            var textCell = new Point(row.Left + list.Columns[0].Width + 20, row.Top + row.Height / 2);
            // The list's item pane raises this for a double click on the cell (DoubleClickActivation).
            ClientKit.Call(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, textCell.X, textCell.Y, 0));
            // The user types into what is shown over the cell: with the editor hidden, nothing takes the text.
            shownAtCell = ClientKit.ControlAt(list.PointToScreen(textCell));
            if (shownAtCell is TextBox)
            {
                shownAtCell.Text = "Open";
                // Enter sent through ProcessDialogKey ends the edit as the key would, before
                // Accept reads the list.
                ClientKit.Call(shownAtCell, "ProcessDialogKey", Keys.Enter);
            }
            ClientKit.Call(f, "Accept_OnClick", f, EventArgs.Empty);
        }));

        // The test fails unless a TextBox was the control over the cell, meaning the editor was
        // shown there.
        Assert.IsType<TextBox>(shownAtCell);
        // The row added with value 0 carries 'Open' into the project's value map for this tag.
        Assert.Contains(_Form.DeviceCfg.VMapItems, v => v.TagId == tag.Id && v.Value == 0 && v.Text == "Open");
    }

    [Fact]
    public void ActionAddedThroughFormActionInfoReachesTheDevice()
    {
        Online(DialogResult.No);
        Click("ActionAdd_Click", (Action<Form>)(f =>
        {
            ClientKit.Get<TextBox>(f, "_ctrlName").Text = "Morning report";
            ClientKit.Get<ComboBox>(f, "_ctrlEventTrigger").SelectedItem = ActionEventTrigger.Timer;
            // Only the time of day, 06:30, is checked later, not the date.
            ClientKit.Get<DateTimePicker>(f, "_ctrlActionTime").Value = DateTime.Today.AddHours(6).AddMinutes(30);
            ClientKit.Get<NumericUpDown>(f, "_ctrlRepeatInterval").Value = 60;
            ClientKit.Call(f, "Accept_OnClick", f, EventArgs.Empty);
        }));

        var action = _Form.DeviceCfg.Actions.Single();
        Assert.Equal(ActionEventTrigger.Timer, action.EventTrigger);
        using (var probe = ClientKit.Probe(_Rtu))
        {
            var onDevice = probe.ReadActions().Single();
            Assert.Equal(action.Id, onDevice.Id);
            Assert.Equal("Morning report", onDevice.Name);
            Assert.Equal(new TimeSpan(6, 30, 0), onDevice.ActionTime.TimeOfDay);
            Assert.Equal(60, onDevice.RepeatIntervalInMinutes);
        }
    }

    [Fact]
    public void DuplicateAddsACopyBeforeOkAndCancelTakesItBack()
    {
        // No device is connected here; duplication is checked in the project alone.
        _Form = ClientKit.OpenMainWindow();
        var tag = new TagConfig { Name = "Level" };
        _Form.DeviceCfg.AddTag(tag);
        _Form.DeviceCfg.AddAction(new ActionConfig { Name = "Alarm call", TagId = tag.Id, ActionAlarm = ActionAlarm.LimitHigh });
        ClientKit.Call(_Form, "UpdateActionList", -1);

        Select("_ctrlActionList", 0);
        int seenWhileOpen = 0;
        // While the copy dialog is open the project already holds two actions, and Cancel must
        // take the copy out again.
        Click("ActionDuplicate_Click", (Action<Form>)(f =>
        {
            seenWhileOpen = _Form.DeviceCfg.Actions.Count;
            f.DialogResult = DialogResult.Cancel;
        }));
        Assert.Equal(2, seenWhileOpen);
        Assert.Single(_Form.DeviceCfg.Actions);

        Select("_ctrlActionList", 0);
        Click("ActionDuplicate_Click", ClientKit.Click("Accept_OnClick"));
        Assert.Equal(2, _Form.DeviceCfg.Actions.Count);
        // The copy is appended as the second action, with a new id and the source's name, tag and
        // alarm.
        var copy = _Form.DeviceCfg.Actions[1];
        Assert.NotEqual(_Form.DeviceCfg.Actions[0].Id, copy.Id);
        Assert.Equal(("Alarm call", tag.Id, ActionAlarm.LimitHigh), (copy.Name, copy.TagId, copy.ActionAlarm));
    }

    [Fact]
    public void ContactsExportedThenImportedGiveTheSameList()
    {
        _Form = ClientKit.OpenMainWindow();
        // The two contacts leave different fields empty, so the round trip checks that blanks keep
        // their columns.
        _Form.DeviceCfg.AddContact(new ContactInfo { FirstName = "Ann", LastName = "Lee", Title = "Ops", Phone1 = "15551234567", Phone2 = "", Email1 = "ann@example.com", Email2 = "" });
        _Form.DeviceCfg.AddContact(new ContactInfo { FirstName = "Bo", LastName = "Ng", Title = "", Phone1 = "", Phone2 = "447700900123", Email1 = "", Email2 = "bo@example.org" });
        string file = Path.Combine(Path.GetTempPath(), "contacts-roundtrip.xlsx");
        // File.Delete does nothing when the file is not there, so each export starts with no file.
        File.Delete(file);

        ClientKit.Call(_Form, "WriteContactsToFile", new ExportContactInfo { FilePath = file }, _Form.DeviceCfg.Contacts);
        var read = (List<ContactInfo>)ClientKit.Call(_Form, "ReadContactsFromFile", file);

        // Joining all seven fields with '|' lets the two lists be compared field by field and in
        // order.
        Func<ContactInfo, string> key = c => string.Join("|", c.FirstName, c.LastName, c.Title, c.Phone1, c.Phone2, c.Email1, c.Email2);
        Assert.Equal(_Form.DeviceCfg.Contacts.Select(key), read.Select(key));
    }

    [Fact]
    public void ImportRefusesARowWithTooLongFieldsWhenTruncationIsDeclined()
    {
        _Form = ClientKit.OpenMainWindow();
        string file = Path.Combine(Path.GetTempPath(), "contacts-badrow.xlsx");
        File.Delete(file);
        // The first row's first name is Limits.WRTU_CONTACT_FIRST_NAME_LEN characters long, which
        // the import treats as too long.
        var rows = new List<ContactInfo>
        {
            new ContactInfo { FirstName = new string('x', Limits.WRTU_CONTACT_FIRST_NAME_LEN), LastName = "Long", Title = "", Phone1 = "", Phone2 = "", Email1 = "", Email2 = "" },
            new ContactInfo { FirstName = "Cy", LastName = "Ok", Title = "", Phone1 = "", Phone2 = "", Email1 = "", Email2 = "" }
        };
        ClientKit.Call(_Form, "WriteContactsToFile", new ExportContactInfo { FilePath = file }, rows);

        List<ContactInfo> read;
        // No declines truncation, so the long row is left out of the import.
        using (var dialogs = ClientKit.Answer(DialogResult.No))
        {
            read = (List<ContactInfo>)ClientKit.Call(_Form, "ReadContactsFromFile", file);
            // Exactly one dialog asks about the long row, and the other row is read as usual.
            Assert.Single(dialogs.Dialogs);
        }
        Assert.Equal("Cy", read.Single().FirstName);
    }

    [Fact]
    public void DacSetWritesTheRegisterOfTheSelectedDacTag()
    {
        Online(DialogResult.No);
        // An AO tag at 42001 is selected, and DacSet writes the box's 1234 to that register.
        SelectedTag((byte)TagType.AO, 42001);
        ClientKit.Get<TextBox>(_Form, "_ctrlDacValue").Text = "1234";
        Click("DacSet_OnClick");
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(1234, probe.ModbusClient.ReadRegister(42001));
    }

    [Fact]
    public void DoTurnOnAndOffSwitchTheSelectedDoTagsOutput()
    {
        Online(DialogResult.No);
        // DOChannelToModbusAddr(2) gives the tag channel 2's address, so turning it on and off
        // shows in ReadDO(2).
        SelectedTag((byte)TagType.WRTU_TAG_TYPE_DO, WipomDevice.DOChannelToModbusAddr(2));
        Click("DOTurnOn_OnClick");
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(1, probe.ReadDO(2));
        Click("DOTurnOff_OnClick");
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(0, probe.ReadDO(2));
    }

    [Fact]
    public void DiCountersSetAllReachTheDeviceAndReadAllShowsThem()
    {
        Online(DialogResult.No);
        var boxes = new[] { "_ctrlDIC1", "_ctrlDIC2", "_ctrlDIC3", "_ctrlDIC4" }.Select(n => ClientKit.Get<TextBox>(_Form, n)).ToArray();
        for (int i = 0; i < 4; i++)
            boxes[i].Text = (1000 * (i + 1)).ToString();
        Click("SetAll_OnClick", DialogResult.OK);
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(new uint[] { 1000, 2000, 3000, 4000 }, probe.ReadDICounters().Take(4));

        // The boxes are zeroed first, so ReadAll must refill them from the device.
        foreach (var b in boxes)
            b.Text = "0";
        Click("ReadAll_OnClick");
        Assert.Equal(new[] { "1000", "2000", "3000", "4000" }, boxes.Select(b => b.Text));

        // With the first box empty, Set All shows a single message and writes nothing, and the
        // device keeps the earlier counts.
        boxes[0].Text = "";
        Assert.Single(Click("SetAll_OnClick", DialogResult.OK));
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(new uint[] { 1000, 2000, 3000, 4000 }, probe.ReadDICounters().Take(4));
    }

    [Fact]
    public void An2CalibrationShowsTheZeroOffsetTheDeviceKeeps()
    {
        Online(DialogResult.No);
        Click("AN2Calibration_OnClick");
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(probe.ReadAdcCalibrationValues().AN2ZeroOffsetVolts.ToString("0.000"), ClientKit.Get<TextBox>(_Form, "_ctrlAN2ZeroOffset").Text);
    }
    /// <summary>A tag with a high-alarm message and a contact for it, in the project and written to the device.</summary>
    private TagConfig TagWithMessageAndContact()
    {
        // The contact and message get their ids when added, and the tag's alarm config refers to
        // them by id under WRTU_ALARM_HI.
        var contact = new ContactInfo { FirstName = "Ann", LastName = "Lee", Title = "", Phone1 = "5550101", Phone2 = "", Email1 = "", Email2 = "" };
        _Form.DeviceCfg.AddContact(contact);
        var message = new MessageInfo { Text = "Level high" };
        _Form.DeviceCfg.AddMessage(message);
        var tag = new TagConfig { Name = "Level", Type = (byte)TagType.WRTU_TAG_TYPE_DI, Addr = WipomDevice.DIChannelToModbusAddr(1) };
        tag.AlarmCfg.Messages.Add(AlarmCondition.WRTU_ALARM_HI, message.Id);
        tag.AlarmCfg.Contacts.Add(AlarmCondition.WRTU_ALARM_HI, new List<int> { contact.Id });
        _Form.DeviceCfg.AddTag(tag);
        // SynchronizeChanges writes the project to the device, so a later delete starts from a
        // device that holds the tag, the message and the contact.
        ClientKit.Call(_Form, "SynchronizeChanges");
        ClientKit.Call(_Form, "UpdateTagsList", -1);
        ClientKit.Call(_Form, "UpdateContactsList");
        return tag;
    }

    [Fact]
    public void DeletingADuplicatedTagLeavesTheSourcesMessage()
    {
        Online(DialogResult.No);
        // The source's message id is kept, to check later that it outlives the deleted copy.
        int sourceMessage = TagWithMessageAndContact().AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_HI];
        Select("_ctrlTagsList", 0);
        Click("TagsDuplicate_OnClick", Fill("_ctrlTagName", "Level 2"));
        var copy = _Form.DeviceCfg.Tags.Single(t => t.Name == "Level 2");
        // The duplicate gets its own message id rather than sharing the source's.
        Assert.NotEqual(sourceMessage, copy.AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_HI]);

        // IndexOf is used as the list row, which assumes the list shows the tags in the project's
        // order.
        Select("_ctrlTagsList", _Form.DeviceCfg.Tags.IndexOf(copy));
        Click("TagsDelete_OnClick", DialogResult.Yes, DialogResult.OK);

        // After the copy is deleted, only the source's message remains, both in the project and on
        // the device.
        Assert.Equal("Level high", _Form.DeviceCfg.GetMessageByMsgId(sourceMessage).Text);
        using (var probe = ClientKit.Probe(_Rtu))
            Assert.Equal(new[] { sourceMessage }, probe.ReadMessages().Select(m => m.Id));
    }

    [Fact]
    public void DeletingAContactTakesItOutOfTheDevicesTags()
    {
        Online(DialogResult.No);
        TagWithMessageAndContact();
        Select("_ctrlContactsList", 0);
        // The dialogs opened by the delete are answered Yes and Yes.
        Click("ContactsDelete_OnClick", DialogResult.Yes, DialogResult.Yes);

        using (var probe = ClientKit.Probe(_Rtu))
        {
            Assert.Empty(probe.ReadContacts());
            // SelectMany flattens the contact id lists of every alarm condition, so no condition
            // may still name the deleted contact.
            Assert.Empty(probe.ReadTags().Single().AlarmCfg.Contacts.Values.SelectMany(ids => ids));
        }
    }
}
