/*
 * Handles account sign-in and password change against UserAccess records, status changes and
 * per-status counts of issued report numbers in the CFG store, supplements of traffic crash
 * reports, and linking officer profiles to EMPMAST users. Each operation written out here with its
 * own body first checks ConfigurationError and returns ConfigurationFailed when it is set. A
 * stored password is either an unsalted lowercase hex SHA-256 string or a salted "salt:hash" pair.
 * SignIn tells the two apart by the colon, and a password change always writes the salted form.
 */
using SolmeTor.Core.Foundation.Models;
using SolmeTor.Login;
using SolmeTor.RMS.Models;
using SolmeTor.RMS.Models.Protocols;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SolmeTor.RMS.WebServices
{
    // Sign-in and password change, issued report numbers, supplements and the officer-EMPMAST link.
    public abstract partial class RMSWebService<TDataSource, TDataSourceLocation, TZenvoTraICJISConfigurations, TZenvoTraICJISVPNConfiguration>
    {
        /// <summary>
        /// Hex-encodes the SHA-256 of the UTF-8 bytes at two lowercase digits per byte, so the
        /// result is always 64 characters. SignIn compares it by exact string equality, so a stored
        /// unsalted hash only matches in this same lowercase form.
        /// </summary>
        private static string Hash(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
            }
        }

        // PBKDF2 as "salt:hash" in base64.
        private static string Hash(string password, byte[] salt)
        {
            // Derives 32 bytes over 100000 iterations. The salt is written out from kdf.Salt so
            // the same string carries what SignIn needs to repeat the derivation. With a 16-byte
            // Guid salt this gives 24 base64 characters, a colon and 44 more.
            using (var kdf = new Rfc2898DeriveBytes(password, salt, 100000))
            {
                return Convert.ToBase64String(kdf.Salt) + ":" + Convert.ToBase64String(kdf.GetBytes(32));
            }
        }

        // The UserAccess user whose stored hash matches the password, else null.
        private UserAccessUser SignIn(string userName, string password)
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password)) return null;
            // Every user with the name is tried, and the first whose stored value matches wins. A
            // value containing a colon is re-derived with the salt decoded from the text before
            // the colon. Anything else, null included, is compared with the unsalted hash. A null
            // never equals that hash, so such a user cannot sign in.
            return DataSource.Select<UserAccessUser>(DataSourceLocation.UserAccessLocation, new { UserName = userName }).FirstOrDefault(u => u.PasswordHash == ((u.PasswordHash ?? "").Contains(":") ? Hash(password, Convert.FromBase64String(u.PasswordHash.Split(':')[0])) : Hash(password)));
        }

        public IResult Login(LoginRequest request)
        {
            if (ConfigurationError) return ConfigurationFailed();
            UserAccessUser user = SignIn(request.UserName, request.Password);
            if (user == null) return Failed("The user name or password is wrong");
            // Cleared so the returned user never carries the stored hash back to the caller.
            user.PasswordHash = null;
            return Result<UserAccessUser>.Ok(user);
        }

        public IResult PostUpdatePassword(PostUpdatePasswordRequest request)
        {
            if (ConfigurationError) return ConfigurationFailed();
            UserAccessUser user = SignIn(request.UserName, request.OldPassword);
            // The old password is checked through the same SignIn path as Login before anything is
            // written.
            if (user == null || string.IsNullOrEmpty(request.NewPassword)) return Failed("The user name or old password is wrong, or the new password is empty");
            // A fresh Guid gives a new 16-byte salt on every change. The stored value is therefore
            // always the salted form afterwards, even for a user who had an unsalted hash.
            user.PasswordHash = Hash(request.NewPassword, Guid.NewGuid().ToByteArray());
            DataSource.Save(DataSourceLocation.UserAccessLocation, user);
            return Result<int>.Ok(user.Id);
        }

        public IResult GetCfgIssuedNumbers(GetCfgIssuedNumbersRequest request) { return Get<CfgIssuedNumber>(CFG, request.Id); }
        public IResult PostCfgIssuedNumbers(PostCfgIssuedNumbersRequest request) { return Save(CFG, request.Record); }
        public IResult DeleteCfgIssuedNumbers(DeleteCfgIssuedNumbersRequest request) { return Delete<CfgIssuedNumber>(CFG, request.Id); }
        public IResult GetCfgIssuedNumbersLogs(GetCfgIssuedNumbersLogsRequest request) { return Select<CfgIssuedNumbersLog>(CFG, request); }

        // Changes a number's status and logs the change.
        public IResult PostCfgIssuedNumbersNumberStatus(PostCfgIssuedNumbersNumberStatusRequest request)
        {
            if (ConfigurationError) return ConfigurationFailed();
            CfgIssuedNumber number = DataSource.SelectById<CfgIssuedNumber>(CFG, request.Id);
            if (number == null) return Failed("CfgIssuedNumber " + request.Id + " not found");
            // The log is written before the status changes, so OldStatus holds the value as
            // loaded. It is saved ahead of the number's own save.
            DataSource.Save(CFG, new CfgIssuedNumbersLog
            {
                CfgIssuedNumberId = number.Id, OldStatus = number.Status, NewStatus = request.Status, UserName = request.UserName, ChangedAt = DateTime.Now
            });
            number.Status = request.Status;
            return Save(CFG, number);
        }

        // How many of the agency's numbers are in each status.
        public IResult GetReportNumbersCounts(GetReportNumbersCountsRequest request)
        {
            if (ConfigurationError) return ConfigurationFailed();
            List<CfgIssuedNumber> numbers = DataSource.Select<CfgIssuedNumber>(CFG, request);
            // Null statuses are grouped under the empty key. For three numbers with Issued, Issued
            // and Void this gives Issued 2 and Void 1; a status with no numbers gets no key.
            return Result<Dictionary<string, int>>.Ok(numbers.GroupBy(n => n.Status ?? "").ToDictionary(g => g.Key, g => g.Count()));
        }

        public IResult GetCanCreateSupplement(GetCanCreateSupplementRequest request)
        {
            if (ConfigurationError) return ConfigurationFailed();
            TrafficCrash crash = DataSource.SelectById<TrafficCrash>(MobileForms, request.TrafficCrashId);
            // Any status other than the exact string Open, null included, allows a supplement; a
            // missing crash does not.
            return Result<bool>.Ok(crash != null && crash.Status != "Open");
        }

        // An open copy of a crash report that is no longer open, naming the original.
        public IResult CreateTrafficCrashSupplement(CreateTrafficCrashSupplementRequest request)
        {
            if (ConfigurationError) return ConfigurationFailed();
            TrafficCrash crash = DataSource.SelectById<TrafficCrash>(MobileForms, request.TrafficCrashId);
            if (crash == null || crash.Status == "Open") return Failed("A supplement needs a crash report that is no longer open");
            // Must be set before Id is cleared, since it copies the loaded Id. Zeroing Id lets the
            // save produce a separate record instead of writing over the original. Every other
            // field, the report number included, is carried over.
            crash.OriginalTrafficCrashId = crash.Id;
            crash.Id = 0;
            crash.Status = "Open";
            return Save(MobileForms, crash);
        }

        public IResult LinkCfgOfficerProfileToEmpMast(LinkCfgOfficerProfileToEmpMastRequest request)
        {
            if (ConfigurationError) return ConfigurationFailed();
            CfgOfficerProfile profile = DataSource.SelectById<CfgOfficerProfile>(CFG, request.CfgOfficerProfileId);
            // Both sides must exist. The EMPMAST user is looked up in its own location only to
            // confirm it, and only its id is stored on the profile.
            if (profile == null || DataSource.SelectById<EMPMASTUser>(DataSourceLocation.EMPMASTLocation, request.EMPMASTUserId) == null)
            {
                return Failed("Officer profile " + request.CfgOfficerProfileId + " or EMPMAST user " + request.EMPMASTUserId + " not found");
            }
            profile.EMPMASTUserId = request.EMPMASTUserId;
            return Save(CFG, profile);
        }

        public IResult GetMobileFormsReportPDF(GetMobileFormsReportPDFRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult GetPDFReport(GetPDFReportRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult GetTextReport(GetTextReportRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult GetStolenVehicles(GetStolenVehiclesRequest request)
        {
            throw new NotImplementedException();
        }
    }
}
