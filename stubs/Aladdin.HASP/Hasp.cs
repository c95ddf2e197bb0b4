/*
 * Stand-in for the main class of the key runtime's .NET API, which no package
 * serves and no runtime backs here. It has every member that HaspWrapper forwards to and nothing
 * more. GetInfo answers from XML files in the folder last given to SetLibPath: a format that asks
 * for host_fingerprint gets fingerprint.xml, one that asks for updateinfo gets c2v.xml, any other
 * info.xml; a missing file answers LocalCommErr (no licence manager). The runtime is a licence
 * check, so Login, Update, Detach and Transfer always refuse, and the calls that need a login
 * session answer as when not logged in.
 */
using System;
using System.IO;

namespace Aladdin.HASP
{
    /// <summary>
    /// A session on one feature of the key runtime, and the runtime's static calls.
    /// </summary>
    public class Hasp : IDisposable
    {
        /// <summary>
        /// The folder GetInfo reads its answers from; shared by all instances.
        /// </summary>
        private static string mLibPath;

        private HaspFeature mFeature;

        #region Constructors

        /// <summary>
        /// An object that names no feature.
        /// </summary>
        public Hasp()
        {
        }

        /// <summary>
        /// An object for the given feature; no session is opened.
        /// </summary>
        public Hasp(HaspFeature feature)
        {
            mFeature = feature;
        }

        /// <summary>
        /// An object for the same feature as other.
        /// </summary>
        public Hasp(Hasp other)
        {
            mFeature = other.mFeature;
        }

        #endregion

        #region Static calls

        /// <summary>
        /// Formats for GetInfo; Fingerprint and UpdateInfo name the formats that GetInfo answers
        /// from fingerprint.xml and c2v.xml.
        /// </summary>
        public static string KeyInfo => "<haspformat format=\"keyinfo\"/>";
        public static string SessionInfo => "<haspformat format=\"sessioninfo\"/>";
        public static string UpdateInfo => "<haspformat format=\"updateinfo\"/>";
        public static string Recipient => "<haspformat format=\"recipient\"/>";
        public static string Fingerprint => "<haspformat format=\"host_fingerprint\"/>";

        /// <summary>
        /// Answers with the text of fingerprint.xml, c2v.xml or info.xml in the SetLibPath folder,
        /// chosen by the format; LocalCommErr when there is no such file. The scope and the vendor
        /// code are not read.
        /// </summary>
        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info)
        {
            return ReadInfo(format, ref info);
        }

        public static HaspStatus GetInfo(string scope, string format, byte[] vendorCode, ref string info)
        {
            return ReadInfo(format, ref info);
        }

        /// <summary>
        /// The version of this API; needs no licence manager.
        /// </summary>
        public static HaspStatus GetApiVersion(string vendorCode, ref HaspVersion version)
        {
            version = new HaspVersion();
            return HaspStatus.StatusOk;
        }

        public static HaspStatus GetApiVersion(byte[] vendorCode, ref HaspVersion version)
        {
            version = new HaspVersion();
            return HaspStatus.StatusOk;
        }

        /// <summary>
        /// Always refuses: no update is installed, and acknowledgeXml is left as it is.
        /// </summary>
        public static HaspStatus Update(string updateXml, ref string acknowledgeXml)
        {
            return HaspStatus.UpdateInstallationNotAllowed;
        }

        /// <summary>
        /// Always refuse: nothing is detached or transferred, and info is left as it is.
        /// </summary>
        public static HaspStatus Detach(string detachAction, string scope, string vendorCode, string recipient, ref string info)
        {
            return HaspStatus.RequestNotSupported;
        }

        public static HaspStatus Detach(string detachAction, string scope, byte[] vendorCode, string recipient, ref string info)
        {
            return HaspStatus.RequestNotSupported;
        }

        public static HaspStatus Transfer(string action, string scope, string vendorCode, string recipient, ref string info)
        {
            return HaspStatus.RequestNotSupported;
        }

        public static HaspStatus Transfer(string action, string scope, byte[] vendorCode, string recipient, ref string info)
        {
            return HaspStatus.RequestNotSupported;
        }

        private static HaspStatus ReadInfo(string format, ref string info)
        {
            string fileName = "info.xml";
            if (format.Contains("host_fingerprint"))
            {
                fileName = "fingerprint.xml";
            }
            else if (format.Contains("updateinfo"))
            {
                fileName = "c2v.xml";
            }

            if (mLibPath == null || !File.Exists(Path.Combine(mLibPath, fileName)))
            {
                return HaspStatus.LocalCommErr;
            }

            info = File.ReadAllText(Path.Combine(mLibPath, fileName));
            return HaspStatus.StatusOk;
        }

        #endregion

        #region Session

        /// <summary>
        /// Sets the folder that GetInfo reads from, for every instance.
        /// </summary>
        public HaspStatus SetLibPath(string path)
        {
            mLibPath = path;
            return HaspStatus.StatusOk;
        }

        /// <summary>
        /// The feature this object names.
        /// </summary>
        public HaspFeature Feature => mFeature;

        /// <summary>
        /// Always refuses with FeatureNotFound: no session is opened.
        /// </summary>
        public HaspStatus Login(string vendorCode)
        {
            return HaspStatus.FeatureNotFound;
        }

        public HaspStatus Login(byte[] vendorCode)
        {
            return HaspStatus.FeatureNotFound;
        }

        public HaspStatus Login(string vendorCode, string scope)
        {
            return HaspStatus.FeatureNotFound;
        }

        public HaspStatus Login(byte[] vendorCode, string scope)
        {
            return HaspStatus.FeatureNotFound;
        }

        /// <summary>
        /// There is never a session to close.
        /// </summary>
        public HaspStatus Logout()
        {
            return HaspStatus.AlreadyLoggedOut;
        }

        /// <summary>
        /// Never logged in, so never holding a valid session.
        /// </summary>
        public bool IsLoggedIn()
        {
            return false;
        }

        public bool IsValid()
        {
            return false;
        }

        /// <summary>
        /// The session calls answer InvalidHandle, as without a login, and change nothing.
        /// </summary>
        public HaspStatus Decrypt(byte[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Decrypt(char[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Decrypt(double[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Decrypt(short[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Decrypt(int[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Decrypt(long[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Decrypt(float[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Decrypt(ref string data) => HaspStatus.InvalidHandle;
        public HaspStatus Encrypt(byte[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Encrypt(char[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Encrypt(double[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Encrypt(short[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Encrypt(int[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Encrypt(long[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Encrypt(float[] data) => HaspStatus.InvalidHandle;
        public HaspStatus Encrypt(ref string data) => HaspStatus.InvalidHandle;
        public HaspStatus GetRtc(ref DateTime rtc) => HaspStatus.InvalidHandle;
        public HaspStatus GetSessionInfo(string format, ref string info) => HaspStatus.InvalidHandle;

        /// <summary>
        /// A file object of this session; without a login it reads nothing.
        /// </summary>
        public HaspFile GetFile()
        {
            return new HaspFile();
        }

        public HaspFile GetFile(HaspFileId fileId)
        {
            return new HaspFile();
        }

        public HaspFile GetFile(int fileId)
        {
            return new HaspFile();
        }

        /// <summary>
        /// Without a session there is no legacy interface.
        /// </summary>
        public HaspLegacy Legacy => null;

        public bool HasLegacy => false;

        #endregion

        #region Object

        /// <summary>
        /// A new object for the same feature.
        /// </summary>
        public object Clone()
        {
            return new Hasp(this);
        }

        /// <summary>
        /// Takes the feature of other.
        /// </summary>
        public void Assign(Hasp other)
        {
            mFeature = other.mFeature;
        }

        /// <summary>
        /// Orders by feature id; an object that names no feature counts as id -1, and null comes
        /// first.
        /// </summary>
        public int CompareTo(Hasp other)
        {
            if (other is null)
            {
                return 1;
            }

            return FeatureId.CompareTo(other.FeatureId);
        }

        /// <summary>
        /// Two objects are equal when they name the same feature.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Hasp other && CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            return FeatureId.GetHashCode();
        }

        public override string ToString()
        {
            return "Hasp(feature " + FeatureId + ")";
        }

        /// <summary>
        /// Equal when both are null or both name the same feature; does not call Equals, so an
        /// Equals built on this operator does not recurse.
        /// </summary>
        public static bool operator ==(Hasp left, Hasp right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (left is null || right is null)
            {
                return false;
            }

            return left.CompareTo(right) == 0;
        }

        public static bool operator !=(Hasp left, Hasp right)
        {
            return !(left == right);
        }

        private int FeatureId => mFeature?.FeatureId ?? -1;

        #endregion

        #region IDisposable

        /// <summary>
        /// Releases the object; there is never a session to close.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Holds nothing to release; derived classes override it in the dispose pattern.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
