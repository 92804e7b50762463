/*
 * Stores a set of latest-version strings that a data-contract serializer can read and write: one
 * for the application and four for firmware updates. VersionsInfo only holds the values it is
 * given and neither parses nor compares them. The file also declares DeviceBase, an abstract base
 * whose derived classes supply a name, a firmware version and a battery level. DeviceBase
 * implements IDisposable through a protected virtual Dispose(bool), which the public Dispose calls
 * before suppressing finalization. The two types share no state.
 */
using System.Runtime.Serialization;

namespace NorraLix.Model
{
    /// <summary>
    /// 各アプリやファームの最新バージョンを保持する
    /// </summary>
    [DataContract]
    internal class VersionsInfo
    {
        /// <summary>
        /// All five fields start null. DataMember entries are optional by default, so after
        /// deserialization any version missing from the data stays null, and callers must handle
        /// that.
        /// </summary>
        private string applicationLatestVersion = null;
        private string fwUpdate0004LatestVersion = null;
        private string fwUpdate000BLatestVersion = null;
        private string fwUpdate000ELatestVersion = null;
        private string fwUpdate0044LatestVersion = null;

        /// <summary>
        /// Only the properties carry DataMember, so the serializer reads and writes through them.
        /// Each property's name becomes its element name, so renaming a property changes the
        /// serialized form.
        /// </summary>
        [DataMember]
        public string ApplicationLatestVersion
        {
            get
            {
                return this.applicationLatestVersion;
            }
            set
            {
                this.applicationLatestVersion = value;
            }
        }

        [DataMember]
        public string FwUpdate0004LatestVersion
        {
            get
            {
                return this.fwUpdate0004LatestVersion;
            }
            set
            {
                this.fwUpdate0004LatestVersion = value;
            }
        }

        [DataMember]
        public string FwUpdate000BLatestVersion
        {
            get
            {
                return this.fwUpdate000BLatestVersion;
            }
            set
            {
                this.fwUpdate000BLatestVersion = value;
            }
        }

        [DataMember]
        public string FwUpdate000ELatestVersion
        {
            get
            {
                return this.fwUpdate000ELatestVersion;
            }
            set
            {
                this.fwUpdate000ELatestVersion = value;
            }
        }

        [DataMember]
        public string FwUpdate0044LatestVersion
        {
            get
            {
                return this.fwUpdate0044LatestVersion;
            }
            set
            {
                this.fwUpdate0044LatestVersion = value;
            }
        }
    }
}

/// <summary>
/// Controller以下のクラスすべての親クラス。
/// プロパティとメソッドは、すべての機種で使用するものを記載する
/// </summary>
internal abstract class DeviceBase : NotifyPropertyChangedBase, System.IDisposable
{
    /// <summary>
    /// Set once by Dispose(bool) and never cleared, so later Dispose calls skip the guarded block.
    /// </summary>
    private bool disposed = false;

    /// <summary>
    /// コントローラ名
    /// </summary>
    public abstract string Name { get; }

    /// <summary>
    /// ファームウェアバージョン
    /// </summary>
    public abstract ushort FwVersion { get; }

    /// <summary>
    /// バッテリーレベル
    /// </summary>
    public abstract int BatteryLevel { get; protected set; }

    /// <summary>
    /// Disposeで実行する処理
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposed)
        {
            this.disposed = true;
        }
    }

    /// <summary>
    /// すべてのクラスで使用するメソッド
    /// </summary>
    public void Dispose()
    {
        // If Dispose(true) throws, SuppressFinalize is not reached.
        this.Dispose(true);

        // ガベージコレクタにデストラクタを呼び出さないよう要求
        System.GC.SuppressFinalize(this);
    }
}
