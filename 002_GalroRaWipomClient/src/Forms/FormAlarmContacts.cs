/*
 * Lets the user split a list of contacts between an available list and an assigned list for one
 * alarm condition of a tag, with at most 5 contacts assigned. The constructor fills both lists
 * from the tag's stored contact ids, then the add and remove handlers move list items between the
 * two boxes and refresh the buttons after each move. On OK, OnSaveClick copies the assigned items
 * into AssignedContacts for the caller to read once the dialog closes; the tag configuration is
 * only read here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms
{
  public partial class FormAlarmContacts : Form
  {
    /// <summary>
    /// Filled only by OnSaveClick; it stays empty if the dialog is cancelled.
    /// </summary>
    public List<ContactInfo> AssignedContacts { get; set; }

    private readonly List<ContactInfo> _Contacts;
    private readonly TagConfig _Tag;
    private readonly AlarmCondition _AlarmCondition;

    public FormAlarmContacts(AlarmCondition AlarmCondition, List<ContactInfo> Contacts, TagConfig Tag)
    {
      InitializeComponent();

      _Contacts = Contacts;
      _Tag = Tag;
      _AlarmCondition = AlarmCondition;
      AssignedContacts = new List<ContactInfo>();

      // The lists must be filled before the button states are computed, because those states
      // depend on the item counts.
      FillContactsLists();
      OnAvailableContactsSelectedIndexChanged(this, new EventArgs());
      OnAddedContactsSelectedIndexChanged(this, new EventArgs());
    }

    private void FillContactsLists()
    {
      List<int> assignedIds = new List<int>();

      // With no entry for this condition, assignedIds stays empty and every contact goes to the
      // available list.
      if (_Tag.AlarmCfg.Contacts.ContainsKey(_AlarmCondition))
      {
        assignedIds = _Tag.AlarmCfg.Contacts[_AlarmCondition];
      }
      _ctrlAvailableContacts.Items.Clear();
      _ctrlAddedContacts.Items.Clear();

      // Both list boxes are sorted, so the order of _Contacts is not kept on screen.
      foreach (ContactInfo ci in _Contacts)
      {
        ContactInfoListItem clItem = new ContactInfoListItem(ci);
        if (assignedIds.Contains(ci.Id))
        {
          _ctrlAddedContacts.Items.Add(clItem);
        }
        else
        {
         _ctrlAvailableContacts.Items.Add(clItem);
        }
      }
    }

    private void OnAvailableContactsSelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControlButtons();
    }

    private void OnAddedContactsSelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateControlButtons();
    }

    /// <summary>
    /// The closing 5-item check sets the two add buttons by the assigned count alone, replacing the
    /// earlier selection and emptiness checks. For example, with 4 assigned and nothing selected,
    /// both add buttons end enabled.
    /// </summary>
    private void UpdateControlButtons()
    {
      _btnAddContact.Enabled = false;
      if (_ctrlAvailableContacts.SelectedIndices.Count > 0)
      {
        _btnAddContact.Enabled = true;
      }

      _btnAddAllContacts.Enabled = false;
      if (_ctrlAvailableContacts.Items.Count > 0)
      {
        _btnAddAllContacts.Enabled = true;
      }

      _btnRemoveContact.Enabled = false;
      if (_ctrlAddedContacts.SelectedIndices.Count > 0)
      {
        _btnRemoveContact.Enabled = true;
      }

      _btnRemoveAllContacts.Enabled = false;
      if (_ctrlAddedContacts.Items.Count > 0)
      {
        _btnRemoveAllContacts.Enabled = true;
      }

      if (_ctrlAddedContacts.Items.Count >= 5)
      {
        _btnAddAllContacts.Enabled = false;
        _btnAddContact.Enabled = false;
      }
      else
      {
        _btnAddAllContacts.Enabled = true;
        _btnAddContact.Enabled = true;
      }
    }

    private void OnAddContactClick(object sender, EventArgs e)
    {
      if (_ctrlAvailableContacts.SelectedIndices.Count <= 0)
      {
        return;
      }

      int SelectedCount = _ctrlAvailableContacts.SelectedIndices.Count;
      // The prompt only appears when 5 or more are selected. The loop below still stops once the
      // assigned list reaches 5 in total, counting contacts assigned before.
      if((SelectedCount >= 5) && 
         (DialogResult.No == MessageBox.Show("You can add only 5 contacts for alarm.\nAdd only first 5 selected?", "Alarm contacts", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)))
      {
        return;
      }

      List<ContactInfoListItem> addedItems = new List<ContactInfoListItem>();
      foreach (object item in _ctrlAvailableContacts.SelectedItems)
      {
        ContactInfoListItem clItem = item as ContactInfoListItem;
        if(_ctrlAddedContacts.Items.Count >= 5)
        {
          //WE CAN ADD ONLY 5 CONTACTS FOR ONE ALARM
          break;
        }
        _ctrlAddedContacts.Items.Add(clItem);
        addedItems.Add(clItem);
      }

      // Removal happens after the loop so the SelectedItems collection being enumerated is not
      // changed during the loop.
      foreach (ContactInfoListItem clItem in addedItems)
      {
        _ctrlAvailableContacts.Items.Remove(clItem);
      }

      UpdateControlButtons();
    }

    private void OnAddAllContactsClick(object sender, EventArgs e)
    {
      if ((_ctrlAvailableContacts.Items.Count >= 5) && 
          (DialogResult.No == MessageBox.Show("You can add only 5 contacts for alarm.\nAdd only first 5 in list?", "Alarm contacts", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)))
      {
        return;
      }

      // Example: 2 assigned and 7 available; the prompt shows, and on Yes 3 items move before the
      // assigned count reaches 5.
      foreach (object item in _ctrlAvailableContacts.Items)
      {
        ContactInfoListItem clItem = item as ContactInfoListItem;
        if (_ctrlAddedContacts.Items.Count >= 5)
        {
          //WE CAN ADD ONLY 5 CONTACTS FOR ONE ALARM
          break;
        }
        _ctrlAddedContacts.Items.Add(clItem);
      }
      // Every item now in the assigned list is removed from the available list. This includes the
      // ones just moved.
      List<ContactInfoListItem> removedItems = new List<ContactInfoListItem>();
      foreach (object item in _ctrlAddedContacts.Items)
      {
        removedItems.Add(item as ContactInfoListItem);
      }

      foreach(object item in removedItems)
      {
        _ctrlAvailableContacts.Items.Remove(item);
      }

      UpdateControlButtons();
    }

    private void OnRemoveContactClick(object sender, EventArgs e)
    {
      if (_ctrlAddedContacts.SelectedIndices.Count <= 0)
      {
        return;
      }

      foreach (object item in _ctrlAddedContacts.SelectedItems)
      {
        ContactInfoListItem clItem = item as ContactInfoListItem;
        _ctrlAvailableContacts.Items.Add(clItem);
      }

      // Items are removed one at a time from the front of SelectedItems, because each removal
      // shrinks that collection.
      while (_ctrlAddedContacts.SelectedItems.Count > 0)
      {
        ContactInfoListItem clItem = _ctrlAddedContacts.SelectedItems[0] as ContactInfoListItem;
        _ctrlAddedContacts.Items.Remove(clItem);
      }

      UpdateControlButtons();
    }

    private void OnRemoveAllContactsClick(object sender, EventArgs e)
    {
      foreach (object item in _ctrlAddedContacts.Items)
      {
        _ctrlAvailableContacts.Items.Add(item as ContactInfoListItem);
      }
      _ctrlAddedContacts.Items.Clear();      
      UpdateControlButtons();
    }

    /// <summary>
    /// _btnSave carries DialogResult.OK, so the form closes with OK after this handler fills
    /// AssignedContacts.
    /// </summary>
    private void OnSaveClick(object sender, EventArgs e)
    {
      AssignedContacts.Clear();
      foreach (object item in _ctrlAddedContacts.Items)
      {
        AssignedContacts.Add(((ContactInfoListItem)item).ContactInfo);
      }
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }
  }
}
