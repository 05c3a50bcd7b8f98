/*
 * Grants one named privilege or account right to a Windows account through the Local Security
 * Authority. SetRight resolves the account name to a SID with LookupAccountName, opens the policy
 * with LsaOpenPolicy, adds the right with LsaAddAccountRights and closes the handle. The SID and
 * the privilege string live in unmanaged memory that is allocated here and freed before return.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace NETCommon {
    /// <summary>
    /// 用来设置NT授权的类
    /// </summary>
    public class LSAUtility {
        /// <summary>
        /// LsaOpenPolicy and LsaAddAccountRights return NTSTATUS codes rather than Win32 errors,
        /// which is why each result goes through LsaNtStatusToWinError.
        /// </summary>
        [DllImport("advapi32.dll", PreserveSig = true)]
        private static extern int LsaOpenPolicy(
           ref LSA_UNICODE_STRING SystemName,
           ref LSA_OBJECT_ATTRIBUTES ObjectAttributes,
           Int32 DesiredAccess,
           out IntPtr PolicyHandle);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool LookupAccountName(
            string lpSystemName,
            string lpAccountName,
            IntPtr psid,
            ref int cbsid,
            StringBuilder domainName,
            ref int cbdomainLength,
            ref int use);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern Int32 LsaAddAccountRights(
            IntPtr PolicyHandle,
            IntPtr AccountSid,
            LSA_UNICODE_STRING[] UserRights,
            Int32 CountOfRights);

        [DllImport("advapi32.dll")]
        private static extern bool IsValidSid(
            IntPtr pSid);

        [DllImport("advapi32")]
        public static extern void FreeSid(
            IntPtr pSid);

        [DllImport("advapi32.dll", PreserveSig = true)]
        private static extern Int32 LsaClose(
            IntPtr ObjectHandle);

        [DllImport("advapi32.dll")]
        private static extern Int32 LsaNtStatusToWinError(
            Int32 status);

        [DllImport("kernel32.dll")]
        private static extern Int32 GetLastError();

        /// <summary>
        /// Bit flags ORed into the access mask passed to LsaOpenPolicy; all thirteen together give
        /// 0x1FFF.
        /// </summary>
        private enum LSA_AccessPolicy : long {
            POLICY_VIEW_LOCAL_INFORMATION = 0x00000001L,
            POLICY_VIEW_AUDIT_INFORMATION = 0x00000002L,
            POLICY_GET_PRIVATE_INFORMATION = 0x00000004L,
            POLICY_TRUST_ADMIN = 0x00000008L,
            POLICY_CREATE_ACCOUNT = 0x00000010L,
            POLICY_CREATE_SECRET = 0x00000020L,
            POLICY_CREATE_PRIVILEGE = 0x00000040L,
            POLICY_SET_DEFAULT_QUOTA_LIMITS = 0x00000080L,
            POLICY_SET_AUDIT_REQUIREMENTS = 0x00000100L,
            POLICY_AUDIT_LOG_ADMIN = 0x00000200L,
            POLICY_SERVER_ADMIN = 0x00000400L,
            POLICY_LOOKUP_NAMES = 0x00000800L,
            POLICY_NOTIFICATION = 0x00001000L
        }

        private struct LSA_OBJECT_ATTRIBUTES {
            public int Attributes;
            public int Length;
            public IntPtr RootDirectory;
            public IntPtr SecurityDescriptor;
            public IntPtr SecurityQualityOfService;
            public LSA_UNICODE_STRING ObjectName;
        }
        /// <summary>
        /// Lengths are in bytes, not characters. Length excludes the terminating null and
        /// MaximumLength includes it.
        /// </summary>
        private struct LSA_UNICODE_STRING {
            public UInt16 Length;
            public UInt16 MaximumLength;
            public IntPtr Buffer;
        }

        /// <summary>
        /// 设置指定帐号的权限
        /// </summary>
        /// <param name="accountName">帐户名</param>
        /// <param name="privilegeName">权限名</param>
        /// <returns>错误码</returns>
        public static int SetRight(
            string accountName,
            string privilegeName,
            out string errorMessage) {
            int use = 0;
            int cdomain = 0;
            int csid = 0;
            IntPtr sid = IntPtr.Zero;
            int errorCode = 0;
            StringBuilder domain = null;

            errorMessage = "";

            // This first call, with a zero-size buffer, is expected to fail and only fills csid
            // and cdomain with the sizes the second call needs.
            LookupAccountName(null, accountName, sid, ref csid, domain, ref cdomain, ref use);

            domain = new StringBuilder(cdomain);
            sid = Marshal.AllocHGlobal(csid);

            // The second call fills the SID buffer and the domain name; on failure the error is
            // taken from the last Win32 error.
            if (!LookupAccountName(null, accountName, sid, ref csid, domain, ref cdomain, ref use)) {
                errorCode = GetLastError();
                errorMessage = "An error occurred while Looking up the Account Name, Error Code: " + errorCode;
            }
            else {
                // Requests every access right listed in the enum.
                LSA_AccessPolicy access = (LSA_AccessPolicy.POLICY_AUDIT_LOG_ADMIN |
                                                  LSA_AccessPolicy.POLICY_CREATE_ACCOUNT |
                                                  LSA_AccessPolicy.POLICY_CREATE_PRIVILEGE |
                                                  LSA_AccessPolicy.POLICY_CREATE_SECRET |
                                                  LSA_AccessPolicy.POLICY_GET_PRIVATE_INFORMATION |
                                                  LSA_AccessPolicy.POLICY_LOOKUP_NAMES |
                                                  LSA_AccessPolicy.POLICY_NOTIFICATION |
                                                  LSA_AccessPolicy.POLICY_SERVER_ADMIN |
                                                  LSA_AccessPolicy.POLICY_SET_AUDIT_REQUIREMENTS |
                                                  LSA_AccessPolicy.POLICY_SET_DEFAULT_QUOTA_LIMITS |
                                                  LSA_AccessPolicy.POLICY_TRUST_ADMIN |
                                                  LSA_AccessPolicy.POLICY_VIEW_AUDIT_INFORMATION |
                                                  LSA_AccessPolicy.POLICY_VIEW_LOCAL_INFORMATION);

                IntPtr outPolicyHandle;
                int policyRetVal;
                LSA_UNICODE_STRING systemName = new LSA_UNICODE_STRING();
                LSA_OBJECT_ATTRIBUTES objectAttributes = new LSA_OBJECT_ATTRIBUTES();
                policyRetVal = LsaOpenPolicy(ref systemName, ref objectAttributes, (int)access, out outPolicyHandle);
                // LsaNtStatusToWinError maps success to 0, so any other value means the open
                // failed and no handle is used.
                errorCode = LsaNtStatusToWinError(policyRetVal);
                if (errorCode != 0) {
                    errorMessage = "An error occurred while opening the policy, Error Code: " + errorCode;
                }
                else {
                    LSA_UNICODE_STRING lsaPrivilege = new LSA_UNICODE_STRING();
                    lsaPrivilege.Buffer = Marshal.StringToHGlobalUni(privilegeName);
                    // Example: a 10-character name gives Length 20 and MaximumLength 22, since
                    // StringToHGlobalUni writes UTF-16 plus a null.
                    lsaPrivilege.Length = (UInt16)(privilegeName.Length * sizeof(char));
                    lsaPrivilege.MaximumLength = (UInt16)((privilegeName.Length + 1) * sizeof(char));

                    LSA_UNICODE_STRING[] userRights = new LSA_UNICODE_STRING[1];
                    userRights[0] = lsaPrivilege;

                    // One right is added per call, and the count passed must match the array
                    // length.
                    policyRetVal = LsaAddAccountRights(outPolicyHandle, sid, userRights, 1);
                    errorCode = LsaNtStatusToWinError(policyRetVal);
                    if (errorCode != 0) {
                        errorMessage = "An error occurred while adding the account right, Error Code: " + errorCode;
                    }
                    // The privilege string and the policy handle are released after the add call,
                    // whether or not it succeeded.
                    Marshal.FreeHGlobal(lsaPrivilege.Buffer);
                    LsaClose(outPolicyHandle);
                }
            }
            // sid is allocated on every path, so it is freed here whether the lookup or a later
            // step failed.
            Marshal.FreeHGlobal(sid);
            return errorCode;
        }
    }
}
