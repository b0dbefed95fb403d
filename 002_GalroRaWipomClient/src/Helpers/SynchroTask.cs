/*
 * Holds one pending sync step: a tab id, the action, and an optional entity id.
 */
namespace GalroRa.WipomClient.Helpers
{
    public class SynchroTask
    {
        public int TabId;
        public Wipom.Constants.WrtuCfgSyncActions SyncAction;
        public int? EntityId;

        public SynchroTask()
        {

        }
    }
}
