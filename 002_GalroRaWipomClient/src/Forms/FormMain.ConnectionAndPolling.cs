/*
 * Connects the main form to a device through a connection wizard, copies what the wizard found
 * into the saved settings and the form's state, and tears that state down again on disconnect.
 * While a worker is running, its loop reads the clock, hardware status, tag values, logger state
 * and modem and storage details under Program.DeviceLock about every half second, then calls the
 * form's update methods. Pause and resume are a handshake on two shared flags,
 * _PollingPauseRequested and _IsPollingPaused. Edits made while online are queued in
 * _SynchroTasksQ and written to the device by ApplySynchronize, either for one tab or for all of
 * them. Button handlers read and write the DI counters and a DAC register under the same lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GalroRa.WipomClient.Forms.ConnectionWizard; //Ôŕéëű îęîí ěŕńňĺđŕ ńîçäŕíč˙ ďîäęëţ÷ĺíč˙
using GalroRa.WipomClient.Helpers;  //Âńďîěîăŕňĺëüíűĺ ęëŕńńű
using GalroRa.Wipom;
using GalroRa.Wipom.Constants;  // Ńęëŕäűâŕĺě ăëîá. ďĺđĺěĺííűĺ č äđóăčĺ ęîíńňŕíňű. 
using GalroRa.Wipom.Configuration; //Ęîíôčăóđŕöčč
using GalroRa.Wipom.ClientProtocol; //Ďđîňîęîëű
using System.Threading;
using System.Threading.Tasks;
using IPAddressControlLib;
using Microsoft.Win32;

namespace GalroRa.WipomClient.Forms
{
  public partial class FormMain : Form
  {
    //===============================================================================

    private void ConnectToDevice(bool IsFirmwareUpgrade = false)
    {
      // The wizard is seeded from the saved settings, so it opens on the last used port, address
      // and connection type. The stored int is cast straight to the wizard's enum.
      var viewer = new ConnectionWizardWindow
      {
        Cfg = _Cfg,
        ComPortName = _Cfg.ComPortName,
        IPAddress = _Cfg.IPAddress,
        ConnectionType = (ConnectionWizardWindow.ConnType)_Cfg.ConnectionType,
        IPAddressList = _Cfg.IPAddressList,
        DeviceConfig = _DevCfg,
        SyncTime = true,
        GoOfflineOnCompleted = false,
        IsProjectOpened = _OpenedProjectPath != "",
        DoFirmwareUpgrade = IsFirmwareUpgrade,
        IsAdminMode = _Cfg.IsAdminMode
      };// Âíîřŕ íŕńňđîéęč ěŕńňĺđŕ ďîäęëţ÷ĺíč˙ 

      // With no project open, the configuration is read from the device. With a project open, the
      // device is backed up and then written with the project's configuration.
      if (_OpenedProjectPath == "")
      {
        viewer.DoBackup = false;
        viewer.DoReadConfig = true;   //×čňŕňü ęîíôčăóđŕöčţ?  
        viewer.DoWriteConfig = false; //Çŕďčńűâŕňü ęîíôčăóđŕöčţ? 
      }
      else
      {
        viewer.DoBackup = true;
        viewer.DoReadConfig = false;
        viewer.DoWriteConfig = true;
      }
      var result = viewer.Run();//Çŕďóńę ěŕńňĺđŕ
      // Any result other than OK disposes a client the wizard may have opened and clears the
      // active connection name. The form's own _DeviceClient and state are left as they were.
      if (result != DialogResult.OK)
      {
        if (viewer.DeviceClient != null) //Óńňđîéńňâî ďîäęëţ÷ĺíî? 
        {
          viewer.DeviceClient.Dispose(); // Çŕęđűâŕĺě ęëčĺíň ďîäęëţ÷ĺíč˙
          viewer.DeviceClient = null;
        }

        _Cfg.ActualConnectName = "";
        return; // Âűőîäčě
      }
      // Reset values are cleared first, so a TCP connection never keeps the reset settings of an
      // earlier COM connection.
      _ResetBoard = false;
      _ResetDelay = 0;

      // Only the fields for the chosen connection type are copied back, so the saved values of the
      // other type survive for the next run.
      if (viewer.ConnectionType == ConnectionWizardWindow.ConnType.COM)
      {
        _Cfg.ComPortName = viewer.ComPortName; // Čě˙ COM-ďîđňŕ
        _Cfg.ActualConnectName = viewer.ComPortName;

        _ResetBoard = viewer.ResetBoard;
        _ResetDelay = viewer.ResetDelay;
      }
      if (viewer.ConnectionType == ConnectionWizardWindow.ConnType.TCP)
      {
        _Cfg.IPAddress = viewer.IPAddress; //IP - àäđĺńń
        _Cfg.IPAddressList = viewer.IPAddressList; //IP - ëčńň
        _Cfg.ActualConnectName = viewer.IPAddress;
      }
      // Settings are saved even when the wizard finished with no client.
      _Cfg.ConnectionType = (int)viewer.ConnectionType;
      _Cfg.SaveConfig();


      // An OK result can still arrive without a client. In that case the form goes Offline, with
      // an unknown logger state and firmware text.
      _DeviceClient = viewer.DeviceClient;
      if (_DeviceClient == null)
      {
        _LoggerState = LoggerState.Unknown;
        _FirmwareVersion = "UNKNOWN";
        SetState(ClientState.Offline);// Óńňđîéńňâî ę ęîěňîđîěó ęëčĺíň áűë ďîäęëţ÷ĺí ńóůĺńňâóĺň? Íĺň - Offline
      }
      else
      {
        _LoggerState = viewer.LoggerState;
        _FirmwareVersion = viewer.FirmwareVersion;
        _DeviceSerial = viewer.DeviceSerial;
        _Tlc2543SelftestValues = viewer.Tlc2543Values;
        // HardwareId is kept on the form and also stamped on the device configuration, and both
        // are used later to pick model-specific reads and controls.
        HardwareId = viewer.HardwareId;
        _DevCfg.TargetDevice = HardwareId;
        SetState(ClientState.Online);// Óńňđîéńňâî ę ęîěňîđîěó ęëčĺíň áűë ďîäęëţ÷ĺí ńóůĺńňâóĺň? Äŕ - Online
        if (_Cfg.FirmwareUpdateEnabled)
        {
          CheckFirmwareUpdate(HardwareId, _FirmwareVersion);
        }
      }

      // A read replaces the whole in-memory configuration with the device's copy and stamps it
      // with HardwareId again. IsChanged is cleared afterwards because filling the tabs is not a
      // user edit.
      if (viewer.DoReadConfig)
      {
        _DevCfg = viewer.DeviceConfig;
        _DevCfg.TargetDevice = HardwareId;
        _SyncChangesEnabled = false; // Číčöččđóĺě ôëŕă ńčíőđíčçŕöčč ęîíôčăóđŕöčč îá˙çŕňĺëüíîé ďđîâĺđęîé ďđč âűçîâĺ ôóíęöčé UpdateControls
        UpdateGeneralTab();// Îáíîâë˙ĺě âęëŕäęó Ăĺíĺđŕëüíűĺ
        UpdateActionList(-1);// Îáíîâë˙ĺě ńďčńîę ěĺňîäîâ óďđŕâëĺíč˙
        UpdateCommunicationsTab();// Îáíîâë˙ĺě âęëŕäęó Ńâ˙çü
        UpdatePeripheralsTab(); // Îáíîâë˙ĺě âęëŕäęó Ďĺđčôĺđč˙
        UpdateTagsList(-1); // Îáíîâë˙ĺě ďĺđĺ÷ĺíü Ňĺăîâ
        UpdateContactsList();
        _SyncChangesEnabled = true; //Çŕâĺđřŕĺě ďđîöĺäóđó ńčíőđîíčçŕöčč. Âűęëţ÷č óńëîâíóţ ďđîâĺđęó â ôóíęöčč ôîđěű
        _DevCfg.IsChanged = false;
      }

      // These refreshes run after every successful wizard, whether or not a configuration was
      // read. When it was read, General, Communications and Peripherals are refreshed a second
      // time.
      UpdateSystemTab();//Îáíîâë˙ĺě âęëŕäęó Ńčńňĺěŕ
      UpdateCommunicationsTab();  //è ęîěóíčęŕöčč..
      UpdateGeneralTab();
      UpdatePeripheralsTab(); // its device buttons follow the connection

      SetMainFormTitle();     //âíîâü óńňŕíŕâëčâŕĺě ńîńňî˙íčĺ ďîëĺé ôîđěű.
      SetStatusBar();

      ShowWarningForLoggerState();
      // Queued edits are dropped and Apply is reset, so nothing queued before this connection is
      // written later.
      _SynchroTasksQ.Clear();
      SetApplyEnabled(0);
    }

    private void ShowWarningForLoggerState()
    {
      // Prompts only when online with a client and the logger is in any state other than Started,
      // which includes Unknown.
      if ((_LoggerState != LoggerState.Started) &&
           (_DeviceClient != null) &&
           (_ClientState == ClientState.Online))
      {
        if (MessageBox.Show(
              "Data Logger is stopped.\nIt means that device does not collect data from tags and does not process alarms.\n\n" +
              "Do you want to start Data Logger right now?\n\n" +
              "Yes - start Data Logger.\n" + "No - continue with stopped Data Logger.", Program.ResManager.GetString("Title"),
              MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
        {
          // A failed start is reported but not retried. _LoggerState is not changed here; the poll
          // loop reads the real state on its next pass.
          try
          {
            _DeviceClient.StartLogger();
          } catch
          {
            MessageBox.Show("Start Data Logger failed.\n", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
      }
    }

    //===============================================================================
    /// <summary>
    /// Âűçűâŕĺňń˙ ďđč íŕćŕňčč ęíîďęč Disconnect (Îňęëţ÷čňüń˙)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Disconnect_OnClick(object sender, EventArgs e)
    {
      // Declining returns before anything is touched. The sync question comes only when tasks are
      // queued; answering No drops them, because Disconnect clears the queue.
      if (MessageBox.Show("Are you sure that you want to disconnect from device?",
                          _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
      {
        return;
      }

      if (_SynchroTasksQ.Count > 0)
      {
        if (MessageBox.Show("There is still not synchronized settings. Do you want to sync changes now?",
                            _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
        {
          ApplySynchronize();
        }
      }

      Disconnect();
    }

    //===============================================================================
    /// <summary>
    /// Îňęëţ÷ŕĺňń˙ îň óńňđîéńňâŕ
    /// </summary>
    public void Disconnect()
    {
      // Disconnect may be called from another thread. It re-enters itself on the UI thread through
      // Invoke, which blocks the caller until it finishes.
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(() => Disconnect()));
        return;
      }

      // Cached device values are reset. The poll loop reads modem type, model, firmware revision
      // and card info only while they are unknown or empty, so they are read again on the next
      // connection.
      _LoggerState = LoggerState.Unknown;
      _FirmwareVersion = "UNKNOWN";
      _HWStatus = new HardwareStatus();
      _ModemType = CellModemTypes.Unknown;
      _ModemModel = null;
      _ModemFwRev = null;
      _SDCardInfo = null;
      _DFCardInfo = null;

      // Polling is asked to stop before the client is disposed. Exceptions from Dispose are
      // swallowed, so teardown always reaches the Offline state and the UI refresh.
      StopPolling();
      if (_DeviceClient != null)
      {
        try
        {
          _DeviceClient.Dispose();
        } catch
        {
        }
        _DeviceClient = null;
      }
      SetState(ClientState.Offline);

      UpdateSystemTab();
      UpdateFirmwareUpdateControls(null);

      UpdateLoggedRecordsTabsTitle();
      SetMainFormTitle();
      SetStatusBar();
      UpdateTagsTab();

      // The session timer is stopped and its label cleared, so no stale session time stays on the
      // status bar.
      _TcpSessionTimer.Stop();
      statusSessionLabel.Text = "";

      _SynchroTasksQ.Clear();
      SetApplyEnabled(0);
    }

    //===============================================================================
    /// <summary>
    /// Çŕďóńęŕĺň ěĺőŕíčçě îďđîńŕ óńňđîéńňâŕ
    /// </summary>
    private void StartPolling()
    {
      // Each call builds a new worker with cancellation enabled, so StopPolling can end its loop.
      // The error count starts at zero.
      ResetCommErrors();
      _PollingThread = new BackgroundWorker {WorkerSupportsCancellation = true};
      _PollingThread.DoWork += DoPolling;
      _PollingThread.RunWorkerCompleted += OnPollingCompleted;
      _PollingThread.RunWorkerAsync();
    }

    //===============================================================================
    private bool IsPollingStarted
    {
      get
      {
        // Requires a worker to exist, because _PollingThread is null before StartPolling and after
        // StopPolling.
        return _PollingThread.IsBusy;
      }
    }

    //===============================================================================
    /// <summary>
    /// Âűçűâŕĺňń˙ ďđč çŕâĺđřĺíčč ďîňîęŕ îďđîńŕ.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnPollingCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // An exception that escapes DoPolling ends the loop and is shown together with its stack
      // trace. A normal cancellation leaves Error null and shows nothing.
      if (e.Error != null)
      {
        MessageBox.Show(
            "Polling thread failed." +
            "\n\nError Description: " + e.Error.Message +
            "\n\nException Source: \n\n" + e.Error.StackTrace,
            _Cfg.Title,
            MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    //===============================================================================
    /// <summary>
    /// Îńňŕíŕâëčâŕĺň ěĺőŕíčçě îďđîńŕ óńňđîéńňâŕ.
    /// </summary>
    private void StopPolling()
    {
      // Calling this twice, or before StartPolling, returns at once.
      if (_PollingThread == null)
      {
        return;
      }
      if (_PollingThread.IsBusy)
      {
        // CancelAsync only sets CancellationPending. The loop checks it at the top of each pass,
        // so it ends after its current reads and its 500 ms sleep.
        _PollingThread.CancelAsync();
      }
      // Handlers are detached and the field cleared, so a later StartPolling creates a fresh
      // worker instead of reusing this one.
      _PollingThread.DoWork -= DoPolling;
      _PollingThread.RunWorkerCompleted -= OnPollingCompleted;
      _PollingThread = null;
    }

    //===============================================================================
    /// <summary>
    /// Ďđčîńňŕíŕâëčâŕĺò ěĺőŕíčçě îďđîńŕ óńňđîéńňâŕ.
    /// </summary>
    private void PausePolling()
    {
      // Clears _IsPollingPaused, raises the request, then spins until DoPolling sees the request
      // and sets _IsPollingPaused. The loop checks once per pass, so the caller can be held for
      // about half a second plus any read in progress.
      if (!IsPollingStarted)
      {
        return;
      }
      _IsPollingPaused = false;
      _PollingPauseRequested = true;
      while (!_IsPollingPaused)
      {
        Thread.Sleep(10);
      }
    }

    //===============================================================================
    /// <summary>
    /// Ďđčîńňŕíŕâëčâŕĺò ěĺőŕíčçě îďđîńŕ óńňđîéńňâŕ.
    /// </summary>
    private async Task PausePollingAsync()
    {
      // Same handshake as PausePolling, but it awaits between checks, so a UI caller keeps
      // processing messages while it waits.
      if (!IsPollingStarted)
      {
        return;
      }
      _IsPollingPaused = false;
      _PollingPauseRequested = true;
      while (!_IsPollingPaused)
      {
        await Task.Delay(10);
      }
    }

    //===============================================================================
    /// <summary>
    /// Âîçîáíîâë˙ĺň ěĺőŕíčçě îďđîńŕ óńňđîéńňâŕ.
    /// </summary>
    private void ResumePolling()
    {
      if (!IsPollingStarted)
      {
        return;
      }
      // Reverses the handshake. _IsPollingPaused is set true and the request dropped, then the
      // wait lasts until the loop passes its pause check and sets _IsPollingPaused false again,
      // which shows it is polling.
      _IsPollingPaused = true;
      _PollingPauseRequested = false;
      while (_IsPollingPaused)
      {
        Thread.Sleep(10);
      }
    }

    //===============================================================================
    /// <summary>
    /// Âîçîáíîâë˙ĺň ěĺőŕíčçě îďđîńŕ óńňđîéńňâŕ.
    /// </summary>
    private async Task ResumePollingAsync()
    {
      if (!IsPollingStarted)
      {
        return;
      }
      _IsPollingPaused = true;
      _PollingPauseRequested = false;
      while (_IsPollingPaused)
      {
        await Task.Delay(10);
      }
    }

    //===============================================================================
    /// <summary>
    /// Âűďîëíčňü
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DoPolling(object sender, DoWorkEventArgs e)
    {
      var tw = sender as BackgroundWorker;

      // Each pass runs in this order: error handling, cancellation, pause, offline skip, device
      // reads under the lock, UI updates, then a 500 ms sleep.
      while (true)
      {
        ProcessCommErros();

        if (tw.CancellationPending)
        {
          e.Cancel = true;
          return;// Âűőîäčě.
        }
        // While paused, the flag is set again on every pass; this is what PausePolling waits for.
        if (_PollingPauseRequested) // Ďđîńčň ďŕóçó?
        {
          _IsPollingPaused = true;
          Thread.Sleep(500);
          continue;
        }
        // Clearing the flag here is what ResumePolling waits for.
        _IsPollingPaused = false;

        // Offline passes sleep and loop, so cancellation and pause requests are still honoured
        // while disconnected.
        if ((_DeviceClient == null) || (_ClientState != ClientState.Online))
        {
          Thread.Sleep(500);
          continue;
        }

        try
        {
          var tagValues = new List<TagValueInfo>();

          // The button handlers take the same lock, so a click that talks to the device waits
          // until this batch of reads is finished.
          lock (Program.DeviceLock)
          {
            try
            {
              // A failed clock read gives DateTime.MinValue and the pass goes on. A failure in any
              // other read ends the pass in the outer catch.
              _DeviceDateTime = _DeviceClient.ReadDateTime().ToLocalTime();
            } catch
            {
              _DeviceDateTime = DateTime.MinValue;
            }

            _HWStatus = _DeviceClient.ReadHWStatus();

            // Tag values are read only while the tags tab is open; otherwise an empty list is
            // passed to the update.
            if (_IsTagsTabOpened)
            {
              // These two models always use the bulk read. Other models use it for 1 to 30
              // configured tags and read tags one by one above that: for example, 45 tags means 45
              // single reads.
              if ((_DeviceClient.HardwareId == HardwareId.WrtuBASIC) ||
                  (_DeviceClient.HardwareId == HardwareId.WIPOM_EthernetModbus))
              {
                tagValues = _DeviceClient.ReadAllTagValues();
              } else
              {
                if ((_DevCfg != null) && (_DevCfg.Tags != null) && (_DevCfg.Tags.Count > 0))
                {
                  if (_DevCfg.Tags.Count <= 30)
                  {
                    tagValues = _DeviceClient.ReadAllTagValues();
                  } else
                  {
                    // The loop runs over a copy of the configured tags, not over _DevCfg.Tags
                    // itself.
                    var tags = new List<TagConfig>(_DevCfg.Tags.Count);
                    _DevCfg.CopyTagsTo(tags);

                    foreach (var tag in tags)
                    {
                      // A protocol error on one tag leaves that tag out of the list. Any other
                      // exception ends the whole pass.
                      try
                      {
                        TagValueInfo info = null;

                        // Firmware number 357 or higher uses the V2 read for each tag.
                        if (_DeviceClient.FirmwareVersionNumber >= 357)
                        {
                          info = _DeviceClient.ReadTagValueV2(tag.Id);
                        } else
                        {
                          info = _DeviceClient.ReadTagValue(tag.Id);
                        }
                        tagValues.Add(info);
                      } catch (ProtocolErrorException)
                      {
                      }
                    }
                  }
                }
              }
            }

            _LoggerState = _DeviceClient.ReadLoggerState() ? LoggerState.Started : LoggerState.Stopped;

            // Data push info is read only when pushing is enabled; otherwise _DataPushInfo keeps
            // its last value.
            if (_DevCfg.DataPushingCfg.IsEnabled)
            {
              _DataPushInfo = _DeviceClient.ReadDataPushInfo();
            }

            // Modem and card details are read only until they hold a value, and Disconnect resets
            // them. Modem state and statistics are read on every pass.
            if ((_DeviceClient.HardwareId != HardwareId.WrtuBASIC) &&
                (_DeviceClient.HardwareId != HardwareId.WIPOM_EthernetModbus))
            {
              if (_ModemType == CellModemTypes.Unknown)
              {
                _ModemType = _DeviceClient.ReadCellModemType();
              }

              if (String.IsNullOrEmpty(_ModemModel))
              {
                _ModemModel = _DeviceClient.ReadModemModel();
              }

              if (String.IsNullOrEmpty(_ModemFwRev))
              {
                _ModemFwRev = _DeviceClient.ReadModemFwRev();
              }

              if (_SDCardInfo == null)
              {
                _SDCardInfo = _DeviceClient.ReadSDCardInfo();
              }

              if (_DFCardInfo == null)
              {
                _DFCardInfo = _DeviceClient.ReadDFCardInfo();
              }

              _ModemState = _DeviceClient.ReadModemState();
              _WrtuStatistic = _DeviceClient.ReadStatistic();
            }
          }

          // The updates run after the lock is released, so the device is not held while controls
          // refresh.
          UpdateLoggerStateControls();
          UpdateDataPushInfo();
          UpdateSDCardInfo();
          UpdateDFCardInfo();
          UpdateWrtuStatistic();

          UpdateDateTimeControls();
          UpdateHardwareStatus();
          UpdateSimInfo();
          UpdateRealTimeTagValues(tagValues);

          // A full pass resets the count and any exception adds one, so ProcessCommErros at the
          // top of the next pass sees the number of failed passes in a row.
          ResetCommErrors();
        } catch
        {
          IncrementCommErrors();
        }

        Thread.Sleep(500);
      }
    }

    //===============================================================================
    /// <summary>
    /// Ńáđŕńűâŕĺň ęîëč÷ĺńňâî ęîěňîđűő îřčáîę
    /// </summary>
    private void ResetCommErrors()
    {
      _CommErrors = 0;
    }

    //===============================================================================
    /// <summary>
    /// Óâĺëč÷čâŕĺň ÷čńëî ęîěěóíčęŕöčîííűő îřčáîę
    /// </summary>
    private void IncrementCommErrors()
    {
      _CommErrors++;
    }

    //===============================================================================
    /// <summary>
    /// Ńîáűňčĺ íŕćŕňČ˙ ęíîďęč Set All
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SetAll_OnClick(object sender, EventArgs e)
    {
      string s1 = _ctrlDIC1.Text; //Ďĺđâűé ńč÷ňŕëüíčę.
      string s2 = _ctrlDIC2.Text;
      string s3 = _ctrlDIC3.Text;
      string s4 = _ctrlDIC4.Text;
      // The counters are parsed before the client check; non-numeric text is reported and nothing
      // is written.
      uint counter1, counter2, counter3, counter4;
      // All four boxes must parse as uint. Empty text, a sign, "-1" or a value above 4294967295
      // fails, and then no counter is written.
      if (!uint.TryParse(s1, out counter1) || !uint.TryParse(s2, out counter2) ||
          !uint.TryParse(s3, out counter3) || !uint.TryParse(s4, out counter4))
      {
        MessageBox.Show("DI Counter value is incorrect. It should be in range [0..\u202D4 294 967 295\u202C].",
                        _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      if (_DeviceClient == null)
      {
        string s = "Device Client is not created.\nTo create Device Client connect to device.";
        MessageBox.Show(s, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        Program.Log.Error(s);
        return;
      }

      try
      {
        // Counter values are sent in box order, 1 to 4.
        var newValues = new uint[] {counter1, counter2, counter3, counter4};

        lock (Program.DeviceLock)
        {
          // The lock keeps this write from interleaving with the poll loop's reads.
          _DeviceClient.WriteDICounters(newValues);
        }

        Program.Log.Message("DI Counters wrote.");
        MessageBox.Show("DI Counters were set to new values.", _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
      } catch (Exception ex)
      {
        var error = String.Format("Failed to write DI Counters.");
        Program.Log.Error(error);
        Program.Log.Error(ex.Message);
        error += "\nError: " + ex.Message;
        MessageBox.Show(error, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void ReadAll_OnClick(object sender, EventArgs e)
    {
      if (_DeviceClient == null)
      {
        string s = "Device Client is not created.\nTo create Device Client connect to device.";
        MessageBox.Show(s, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        Program.Log.Error(s);
        return;
      }

      // The four boxes are filled only when the read returns an array; that array is indexed up to
      // 3. "DI Counters read." is logged even when the result is null.
      try
      {
        uint[] counters = null;

        lock (Program.DeviceLock)
        {
          counters = _DeviceClient.ReadDICounters();
        }

        if (counters != null)
        {
          _ctrlDIC1.Text = counters[0].ToString();
          _ctrlDIC2.Text = counters[1].ToString();
          _ctrlDIC3.Text = counters[2].ToString();
          _ctrlDIC4.Text = counters[3].ToString();
        }

        Program.Log.Message("DI Counters read.");
      } catch (Exception ex)
      {
        var error = String.Format("Failed to read DI Counters.");
        Program.Log.Error(error);
        Program.Log.Error(ex.Message);
        error += "\nError: " + ex.Message;
        MessageBox.Show(error, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void OnLeave_DICounter(object sender, EventArgs e)
    {
      // A cast that fails yields null, so a sender that is not a TextBox is ignored.
      var textBox = sender as TextBox;
      if (textBox == null)
      {
        return;
      }

      // On invalid text the focus goes back to the box, so the user is sent back to correct it.
      if (!IsValidDICounterValue(textBox))
      {
        MessageBox.Show("DI Counter value is incorrect. It should be in range [0..\u202D4 294 967 295\u202C].",
                        _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        textBox.Focus();
        return;
      }
    }

    private bool IsValidDICounterValue(TextBox cntrl)
    {
      // Empty text is rejected here directly; the parse below accepts only whole numbers from 0 to
      // 4294967295.
      if (cntrl.Text == "")
      {
        return false;
      }
      uint value;
      if (!uint.TryParse(cntrl.Text, out value))
      {
        return false;
      }
      return true;
    }

    private void NewProject_OnClick(object sender, EventArgs e)
    {
      // Cancel aborts the whole action. Yes saves first, using Save As when no project path is set
      // yet.
      if (_DevCfg.IsChanged) // Ŕ ĺńëč ęîíôčăóđŕöčč óńňđîéńňâŕ ńňŕëŕ áűňü 
      {
        var result = MessageBox.Show(
            "Current device configuration is changed but not saved.\n" +
            "Do you want to save it now?\n" +
            "Yes     - Save current configuration\n" +
            "No      - Do not save current configuration\n" +
            "Cancel  - Return to main window\n",
            _Cfg.Title,
            MessageBoxButtons.YesNoCancel,
            MessageBoxIcon.Question);
        if (result == DialogResult.Cancel)
        {
          return;
        }
        if (result == DialogResult.Yes)
        {
          bool saveAs = false;
          if (String.IsNullOrEmpty(_OpenedProjectPath))
          {
            saveAs = true;
          }
          SaveDeviceConfiguration(saveAs);
        }
      }

      var question = MessageBox.Show(
        String.Format("Current project {0} will be closed and new project started.\nAre you sure?", _OpenedProjectFileName),
        _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      // No returns here even after a save, so the current project stays open.
      if (question == DialogResult.No)
      {
        return;
      }

      // The project is reset and a new one loaded from null, then its path is recorded as the last
      // opened file and the recent-files list is rebuilt.
      ResetProject(false);
      LoadProject(null);
      Program.SaveLastOpenfile(_OpenedProjectPath);
      ReloadRecentFiles();

      // When online, the user can push the new project to the device. No returns before the
      // firmware button is updated, so that button keeps its previous state.
      if (_ClientState == ClientState.Online)//©ńëč óńňđîéńňâî ďîäęëţ÷ĺíî
      {

        var result = MessageBox.Show("Do you want to sync connected device with opened project?",
                                     _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (result == DialogResult.No)
        {
          return;
        }
        SynchronizeChanges();
      }
      if (HardwareId == HardwareId.WIPOM_EthernetModbus)
      {
        _btnUpdateFirmware.Enabled = false;
      } else
      {
        _btnUpdateFirmware.Enabled = true;
      }
    }

    private void ApplySynchronize(int tabId = -1)
    {
      // Does nothing when offline or when the queue is empty. A tabId of -1 applies tasks from all
      // tabs; otherwise only tasks with that TabId are applied.
      if (_ClientState != ClientState.Online)
      {
        return;
      }

      if (_SynchroTasksQ.Count == 0)
      {
        return;
      }

      var jobDone = new List<string>();
      WrtuCfgSyncActions? portAction = null;

      foreach (var task in _SynchroTasksQ)
      {
        if ((tabId < 0) || (tabId == task.TabId))
        {
          // Tasks with the same action and entity run once. A null EntityId adds nothing to the
          // key, so two queued tasks of the same action with no entity collapse into a single
          // write.
          var jobId = $"{task.SyncAction}{task.EntityId}";
          if (jobDone.Contains(jobId))
          {
            continue;
          }

          // These four actions go straight to UpdateConfig; other actions except port settings go
          // to SynchronizeChanges with their entity.
          if ((task.SyncAction == WrtuCfgSyncActions.ChangeRtcAge)
              || (task.SyncAction == WrtuCfgSyncActions.ClearAlarmChannelStates)
              || (task.SyncAction == WrtuCfgSyncActions.StartLogger)
              || (task.SyncAction == WrtuCfgSyncActions.StopLogger)
             )
          {
            UpdateConfig(task.SyncAction);
          } else if ((task.SyncAction == WrtuCfgSyncActions.UpdateRS485Config)
              || (task.SyncAction == WrtuCfgSyncActions.UpdateUart1Config))
          {
            // A port is written when the next one comes; the last goes to UpdateConfig below.
            if (portAction != null)
            {
              SynchronizeChanges(portAction.Value, null);
            }
            portAction = task.SyncAction;
          } else
          {
            SetStatusMessage("Synchronizing ...", Config.BadStateBackColor);
            SynchronizeChanges(task.SyncAction, task.EntityId);
          }

          jobDone.Add(jobId);
        }
      }
      // Port settings need a reboot: UpdateConfig writes the last port, then asks for it once.
      if (portAction != null)
      {
        UpdateConfig(portAction.Value);
      }
      // With -1 the whole queue is cleared. Otherwise only that tab's tasks are removed, and tasks
      // from other tabs stay queued.
      if (tabId < 0)
      {
        _SynchroTasksQ.Clear();
        return;
      }
      _SynchroTasksQ = _SynchroTasksQ.Where(o => o.TabId != tabId).ToList();
    }

    private void applyToolStripButton_Click(object sender, EventArgs e)
    {
      // The selected tab index is used as tabId, matching the TabId that AppendSynchroTask stores.
      int tabIndex = _ctrlTabs.SelectedIndex;
      ApplySynchronize(tabIndex);
      SetApplyEnabled(tabIndex);
    }

    private void AppendSynchroTask(int tabIndex, WrtuCfgSyncActions action)
    {
      // The configuration is marked changed even when offline, but tasks are queued only while
      // online.
      _DevCfg.IsChanged = true;
      if (_ClientState == ClientState.Online)
      {
        // EntityId is null, so repeated edits of the same kind on one tab are applied once by
        // ApplySynchronize.
        _SynchroTasksQ.Add(new SynchroTask
        {
          TabId = tabIndex,
          SyncAction = action,
          EntityId = null
        });
        SetApplyEnabled(tabIndex);
        SetStatusMessage("Not Synchronized.", Config.BadStateBackColor);
      }
    }

    private void UpdateAdminRealtedControls()
    {
      // Admin mode shows and enables firmware update, clearing of logged records and the editing
      // panels; otherwise they are hidden or disabled.
      _btnUpdateFirmware.Visible = _Cfg.IsAdminMode;
      _btnUpdateFirmware.Enabled = _Cfg.IsAdminMode;

      // Only group boxes placed directly on the communication tab are switched; nested group boxes
      // follow their parent's Enabled state.
      foreach (Control c in tabCommunication.Controls)
      {
        if (c is GroupBox)
        {
          c.Enabled = _Cfg.IsAdminMode;
        }
      }
      _ctrlModGateWakeUpPeriod.Enabled = _Cfg.IsAdminMode;

      _grpAdcCalibration.Enabled = _Cfg.IsAdminMode;
      _grpDO.Enabled = _Cfg.IsAdminMode;
      _grpDOCounters.Enabled = _Cfg.IsAdminMode;
      _grpDAQ2543.Enabled = _Cfg.IsAdminMode;

      _ctrlTagsPanel.Enabled = _Cfg.IsAdminMode;
      _ctrlLogTagsAtAlignedTime.Enabled = _Cfg.IsAdminMode;
      _ctrlLogTagAlignedPeriod.Enabled = _Cfg.IsAdminMode;

      _ctrlContactsPanel.Enabled = _Cfg.IsAdminMode;
      _btnClearAllLoggedRecords.Visible = _Cfg.IsAdminMode;

      _ctrlActionsPanel.Enabled = _Cfg.IsAdminMode;
    }

    private void DacValue_OnTextChanged(object sender, EventArgs e)
    {
      int val;
      // If the text does not parse, val stays 0, so non-numeric text is left as it is. "5000"
      // becomes "4095" and "-3" becomes "0"; setting Text raises this handler again, and the value
      // is then in range.
      int.TryParse(_ctrlDacValue.Text, out val);

      if (val < 0)
      {
        _ctrlDacValue.Text = "0";
      }

      if (val > 4095)
      {
        _ctrlDacValue.Text = "4095";
      }
    }

    private void DacSet_OnClick(object sender, EventArgs e)
    {
      // The register address is read from the DAC panel's Tag and must have been set to an int, or the
      // cast throws.
      int regAddr = (int) _ctrlDacControlPanel.Tag;
      int newValue;
      // Only parsing is checked here; the range of 0 to 4095 depends on DacValue_OnTextChanged
      // having clamped the text.
      if (!int.TryParse(_ctrlDacValue.Text, out newValue))
      {
        MessageBox.Show("DAC value is incorrect. It should be in range [0..4095].",
                        _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      if (_DeviceClient == null)
      {
        string s = "Device Client is not created.\nTo create Device Client connect to device.";
        MessageBox.Show(s, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        Program.Log.Error(s);
        return;
      }

      try
      {
        lock (Program.DeviceLock)
        {
          // The value is written as one register through the Modbus client, under the same lock as
          // the poll loop.
          _DeviceClient.ModbusClient.WriteRegister(regAddr, newValue);
        }

        Program.Log.Message(string.Format("DAC was set to {0}", newValue));
      } catch (Exception ex)
      {
        var error = String.Format("Failed to set DAC.");
        Program.Log.Error(error);
        Program.Log.Error(ex.Message);
        error += "\nError: " + ex.Message;
        MessageBox.Show(error, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      // Focus goes to the tags list whether or not the write succeeded.
      _ctrlTagsList.Focus();
    }

    protected override void Dispose(bool disposing)
    {
      // Follows the Windows Forms designer pattern: designer components are disposed only for an
      // explicit dispose, then the base form cleans up.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
