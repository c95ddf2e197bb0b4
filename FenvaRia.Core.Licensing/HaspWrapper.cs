/*
 * Points the Sentinel HASP library at a native library folder chosen for the running operating
 * system and processor, and then forwards every licensing call to the Hasp base class. The static
 * constructor runs once, before the first instance is created or any static member is used, so the
 * library path is set before any call reaches the library. All other members hide the matching
 * Hasp members with new, or override them, and simply forward to them. A caller holding the object
 * as a plain Hasp reference reaches the base members directly, and the two routes behave the same.
 */
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System;
using System.Linq;
using System.Diagnostics;
using Aladdin.HASP;

namespace FenvaRia.Core.Licensing
{
    /// <summary>
    /// This wrapper aims to load the HASP SRM dlls for correct platform/archtype (Windows x86, Windows x64)
    /// without requiring a seperate NuGet package per platform & architecture.
    /// </summary>
    public class HaspWrapper: Hasp
    {
         /// <summary>
         /// Any exception thrown here, including PlatformNotSupportedException, surfaces as a
         /// TypeInitializationException, and the type stays unusable for the rest of the process.
         /// </summary>
         static HaspWrapper() 
         {
             // The relative folder is resolved against the directory of the executing assembly.
             // For Windows x64 this gives the assembly directory followed by
             // runtimes\win-x64\native.
             string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), GetLibPathForCurrentPlatform());

             // A throwaway Hasp instance is created only to call SetLibPath. The path is applied
             // before any wrapper instance exists.
             new Hasp().SetLibPath(path);
         }

        /// <summary>
        /// Returns a path relative to the assembly directory, or throws
        /// PlatformNotSupportedException for combinations it rejects.
        /// </summary>
        private static string GetLibPathForCurrentPlatform()
        {
            // Stays empty on an operating system that matches none of the three checks.
            // Path.Combine then yields the assembly directory itself.
            string path = "";

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // The folder is chosen from the process architecture, as a 32-bit process on 64-bit
                // Windows can load only the x86 library.
                switch (RuntimeInformation.ProcessArchitecture)
                {
                    case Architecture.X86:
                        path = @"runtimes\win-x86\native";
                        break;
                    case Architecture.X64:
                        path = @"runtimes\win-x64\native";
                        break;
                    // ARM and any other architecture on Windows are rejected here.
                    default:
                        throw new PlatformNotSupportedException("This platform & architecture combination is not yet supported.");
                }
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                switch (RuntimeInformation.OSArchitecture)
                {
                    case Architecture.X64:
                        path = @"runtimes\linux\native";
                        break;
                    case Architecture.X86:
                        path = @"runtimes\linux\native";
                        break;
                    case Architecture.Arm:
                        path = @"runtimes\linux-arm\native";
                        break;
                    default:
                        throw new PlatformNotSupportedException("This platform & architecture combination is not yet supported.");
                }

                throw new PlatformNotSupportedException("This platform & architecture combination is not yet supported.");
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                // macOS is always rejected, whatever its architecture.
                throw new PlatformNotSupportedException("This platform & architecture combination is not yet supported.");
            }

            return path;
        }


         /// <summary>
         /// Debug.WriteLine is marked Conditional("DEBUG"), so this message appears only in debug
         /// builds. It names the process architecture and the operating system architecture.
         /// </summary>
         public HaspWrapper()
         {
             Debug.WriteLine("**** Using HASP SRM" +  RuntimeInformation.ProcessArchitecture + 
                " nuget package on " + RuntimeInformation.OSArchitecture +  " ****");
         }
         /// <summary>
         /// Both constructors pass their argument to the matching Hasp constructor unchanged.
         /// </summary>
         public HaspWrapper(HaspFeature feature): base(feature) {}
         public HaspWrapper(HaspWrapper other): base(other) {}
         /// <summary>
         /// Passes false to the Dispose(bool) path, following the dispose pattern for calls that
         /// come from the finalizer.
         /// </summary>
         ~HaspWrapper() { Dispose(false); }
         /// <summary>
         /// Each Decrypt and Encrypt overload forwards to the base method of the same element type
         /// and returns its HaspStatus as is.
         /// </summary>
         public new HaspStatus Decrypt(byte [] data) { return base.Decrypt(data); }
         public new HaspStatus Decrypt(char [] data) { return base.Decrypt(data); }
         public new HaspStatus Decrypt(double [] data) { return base.Decrypt(data); }
         public new HaspStatus Decrypt(short [] data) { return base.Decrypt(data); }
         public new HaspStatus Decrypt(int [] data) { return base.Decrypt(data); }
         public new HaspStatus Decrypt(long [] data) { return base.Decrypt(data); }
         public new HaspStatus Decrypt(float [] data) { return base.Decrypt(data); }
         /// <summary>
         /// The ref string overloads hand the string to the base method by reference, so whatever
         /// the base method assigns is returned to the caller's variable.
         /// </summary>
         public new HaspStatus Decrypt(ref string data) { return base.Decrypt(ref data); }
         public new HaspStatus Encrypt(byte [] data) { return base.Encrypt(data); }
         public new HaspStatus Encrypt(char [] data) { return base.Encrypt(data); }
         public new HaspStatus Encrypt(double [] data) { return base.Encrypt(data); }
         public new HaspStatus Encrypt(short [] data) { return base.Encrypt(data); }
         public new HaspStatus Encrypt(int [] data) { return base.Encrypt(data); }
         public new HaspStatus Encrypt(long [] data) { return base.Encrypt(data); }
         public new HaspStatus Encrypt(float [] data) { return base.Encrypt(data); }
         public new HaspStatus Encrypt(ref string data) { return base.Encrypt(ref data); }
         public new HaspFeature Feature { get { return base.Feature; } }
         public new HaspFile GetFile() { return base.GetFile(); }
         public new HaspFile GetFile(HaspFileId fileId) { return base.GetFile(fileId); }
         public new HaspFile GetFile(int fileId) { return base.GetFile(fileId); }
         /// <summary>
         /// GetInfo and GetApiVersion are static and need no login. They accept the vendor code
         /// either as bytes or as a string.
         /// </summary>
         public static HaspStatus GetInfo(string query, string format, byte [] vendorCode, ref string info) { return Hasp.GetInfo(query, format, vendorCode, ref info); }
         public static HaspStatus GetInfo(string query, string format, string vendorCode, ref string info) { return Hasp.GetInfo(query, format, vendorCode, ref info); }
         public new HaspLegacy Legacy { get { return base.Legacy; } }
         public new HaspStatus GetRtc(ref DateTime rtc) { return base.GetRtc(ref rtc); }
         public new HaspStatus GetSessionInfo(string format, ref string info) { return base.GetSessionInfo(format, ref info); }
         public static HaspStatus GetApiVersion(byte [] vendorCode, ref HaspVersion version) { return Hasp.GetApiVersion(vendorCode, ref version); }
         public static HaspStatus GetApiVersion(string vendorCode, ref HaspVersion version) { return Hasp.GetApiVersion(vendorCode, ref version); }
         public new bool HasLegacy { get { return base.HasLegacy; } }
         /// <summary>
         /// The static properties KeyInfo, SessionInfo, UpdateInfo, Recipient and Fingerprint read
         /// the base class values on every access and cache nothing.
         /// </summary>
         public static new string KeyInfo { get { return Hasp.KeyInfo; } }
         /// <summary>
         /// The Login overloads taking a scope forward it with the vendor code. The others forward
         /// the vendor code alone.
         /// </summary>
         public new HaspStatus Login(byte [] vendorCode) { return base.Login(vendorCode); }
         public new HaspStatus Login(string vendorCode) { return base.Login(vendorCode); }
         public new HaspStatus Login(byte [] vendorCode, string scope) { return base.Login(vendorCode, scope); }
         public new HaspStatus Login(string vendorCode, string scope) { return base.Login(vendorCode, scope); }
         public new HaspStatus Logout() { return base.Logout(); }
         public static new string SessionInfo { get { return Hasp.SessionInfo; } }
         public override string ToString() { return base.ToString(); }
         public static new HaspStatus Update(string updateXml, ref string acknowledgeXml) { return Hasp.Update(updateXml, ref acknowledgeXml); }
       /// <summary>
       /// The attribute text is carried over, so callers of either Detach overload get a compiler
       /// warning pointing them to Transfer.
       /// </summary>
       [Obsolete("Starting from Sentinel LDK version 6.0, the “Detach” method has been deprecated." +
       "SafeNet recommends that user should use the “Transfer” method to perform the detach/cancel actions. This method has been retained for backward compatibility.")]
         public static new HaspStatus Detach(string detach_action, string scope, string vendor_code, string recipient, ref string info) { return Hasp.Detach(detach_action, scope, vendor_code, recipient, ref info); }
       [Obsolete("Starting from Sentinel LDK version 6.0, the “Detach” method has been deprecated." +
      "SafeNet recommends that user should use the “Transfer” method to perform the detach/cancel actions. This method has been retained for backward compatibility.")]
         public static new HaspStatus Detach(string detach_action, string scope, byte[] vendor_code, string recipient, ref string info) { return Hasp.Detach(detach_action, scope, vendor_code, recipient, ref info); }
         /// <summary>
         /// Takes the same arguments as Detach, in the same order.
         /// </summary>
         public static new HaspStatus Transfer(string action, string scope, string vendor_code, string recipient, ref string info) { return Hasp.Transfer(action, scope, vendor_code, recipient, ref info); }
         public static new HaspStatus Transfer(string action, string scope, byte [] vendor_code, string recipient, ref string info) { return Hasp.Transfer(action, scope, vendor_code, recipient, ref info); }
         public new static string UpdateInfo { get { return Hasp.UpdateInfo; } }
         public new static string Recipient { get { return Hasp.Recipient; } }
         public static new string Fingerprint { get { return Hasp.Fingerprint; } }
         public bool IsValid() { return base.IsValid(); }
         public bool IsLoggedIn() { return base.IsLoggedIn(); }
         public new object Clone() { return base.Clone(); }
         public new void Dispose() { base.Dispose(); }
         /// <summary>
         /// Copies state from other through the base Assign and returns this, so calls can be
         /// chained.
         /// </summary>
         public new HaspWrapper Assign(HaspWrapper other) { base.Assign(other); return this; }
         public int CompareTo(HaspWrapper other) { return base.CompareTo(other); }
         /// <summary>
         /// Uses the == operator below, so equality is decided by the Hasp comparison after both
         /// sides are cast.
         /// </summary>
         public override bool Equals(object obj) { return this == obj; }
         /// <summary>
         /// When right is not a Hasp, the cast gives null. The result then depends on how the Hasp
         /// operator compares left with null.
         /// </summary>
         public static bool operator ==(HaspWrapper left, object right) { return (left as Hasp) == (right as Hasp); }
         public static bool operator !=(HaspWrapper left, object right) { return !(left == right); }
         public override int GetHashCode() { return base.GetHashCode(); }
         /// <summary>
         /// The static constructor has already called SetLibPath once, before any instance could
         /// exist.
         /// </summary>
         public new HaspStatus SetLibPath(string path) { return base.SetLibPath(path); }
    }
}
