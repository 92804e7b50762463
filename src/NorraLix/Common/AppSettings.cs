/*
 * Holds the app's one-time flags, saved as JSON. Each field is marked as a data member so
 * DataContractJsonSerializer includes it.
 */
using System.Runtime.Serialization;

namespace NorraLix.Common
{
    [DataContract]
    internal class AppSettings
    {
        [DataMember]
        public bool IsCompletedEdgeWelcomeFlow;

        [DataMember]
        public bool IsCheckedDisabledButtonMessage;

        [DataMember]
        public bool IsAnsweredDataCollection;

        [DataMember]
        public bool IsAgreedFullDataCollection;

        [DataMember]
        public bool IsCheckedUpdateInfo2_0_0_0;

        public void Save()
        {
            // Writes to the AppPaths.AppSettingsPath location, replacing the previous file.
            this.SaveToJsonFile(AppPaths.AppSettingsPath);
        }
    }
}
