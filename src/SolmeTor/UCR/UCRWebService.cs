using SolmeTor.Core.DataSources;
using SolmeTor.Core.Foundation.Models;
using SolmeTor.UCR.DataSources;
using SolmeTor.UCR.Models;
using SolmeTor.UCR.Models.Protocols;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolmeTor.UCR.ServerCore
{
    public class UCRConnectionStrings
    {
        public string RMSConnectionString { get; set; }
        public string EmpMastConnectionString { get; set; }
        public string UserAccessConnectionString { get; set; }
        public string MobileFormsConnectionString { get; set; }
    }
}

namespace SolmeTor.UCR.ServerCore.WebServices
{
    public interface IUCRWebService
    {
        GetSubmissionDetailResult GetSubmissionDetail(GetSubmissionDetailRequest request);
        GetSubmissionHeadersResult GetSubmissionHeaders(GetSubmissionHeadersRequest request);
        GetEditRuleFailuresResult GetRuleFailures(GetEditRuleFailuresRequest request);
        CreateSubmissionResult CreateSubmission(CreateSubmissionRequest request);
        DeleteSubmissionResult DeleteSubmission(DeleteSubmissionRequest request);
        CompleteSubmissionResult CompleteSubmission(CompleteSubmissionRequest request);
        GetUCRSubmissionViewListResult GetReportViewList(GetSubmissionViewListRequest request);
        GetSubmissionDownloadsResult GetSubmissionDownloads(GetSubmissionDownloadsRequest request);
        GetSubmissionStateConfigResult GetSubmissionStateConfig(GetSubmissionStateConfigRequest request);
        GetUserPermissionsResult GetUserPermissions(GetUserPermissionsRequest request);
        GetSubmissionDocumentResult GetSubmissionDocument(GetSubmissionDocumentRequest request);
    }
}

namespace SolmeTor.UCR.ServerCore.WebServices
{
    public class UCRWebService<TUCRDataSource, TAgencyDataSource, TIncidentDataSource> : IUCRWebService
        where TUCRDataSource : UCRORMLiteDataSource, new()
        where TAgencyDataSource : AgencyDataSource, new()
        where TIncidentDataSource : IncidentDataSource, new()
    {
        private const string Open = "Open";
        private const string Completed = "Completed";
        private readonly TUCRDataSource _UCRDataSource = new TUCRDataSource();
        private readonly TAgencyDataSource _AgencyDataSource = new TAgencyDataSource();
        private readonly TIncidentDataSource _IncidentDataSource = new TIncidentDataSource();
        private readonly ORMLiteLocation _RMSLocation;
        private readonly ORMLiteLocation _EmpMastLocation;
        private readonly ORMLiteLocation _UserAccessLocation;

        public UCRWebService(UCRConnectionStrings connectionStrings)
        {
            _RMSLocation = new ORMLiteLocation { ConnectionString = connectionStrings.RMSConnectionString };
            _EmpMastLocation = new ORMLiteLocation { ConnectionString = connectionStrings.EmpMastConnectionString };
            _UserAccessLocation = new ORMLiteLocation { ConnectionString = connectionStrings.UserAccessConnectionString };
        }

        private static TResult Answer<TResult, T>(T data) where TResult : Result<T>, new()
        {
            return new TResult { Success = true, Data = data };
        }

        private static TResult Refuse<TResult>(string message) where TResult : IResult, new()
        {
            TResult result = new TResult();
            result.Message = message;
            return result;
        }

        private UCRSubmission Submission(int submissionId)
        {
            return _UCRDataSource.SelectById<UCRSubmission>(_RMSLocation, submissionId);
        }

        private List<UCRSubmission> Submissions(int agencyId)
        {
            return _UCRDataSource.Select<UCRSubmission>(_RMSLocation, new { AgencyId = agencyId });
        }

        private List<UCRIncident> Incidents(UCRSubmission submission)
        {
            return _IncidentDataSource.GetIncidents(_RMSLocation, submission.AgencyId, submission.Year, submission.Month);
        }

        // The edit rules: every incident has a number and an offense code.
        private static List<RuleFailure> RuleFailures(IEnumerable<UCRIncident> incidents)
        {
            var failures = new List<RuleFailure>();
            foreach (UCRIncident incident in incidents)
            {
                if (string.IsNullOrEmpty(incident.IncidentNumber))
                    failures.Add(new RuleFailure { IncidentId = incident.Id, Rule = "The incident has no number" });
                if (string.IsNullOrEmpty(incident.OffenseCode))
                    failures.Add(new RuleFailure { IncidentId = incident.Id, IncidentNumber = incident.IncidentNumber, Rule = "The incident has no offense code" });
            }
            return failures;
        }

        private UCRSubmissionStateConfig StateConfig(string state)
        {
            if (string.IsNullOrEmpty(state)) return null;
            return _UCRDataSource.Select<UCRSubmissionStateConfig>(_RMSLocation, new { State = state }).FirstOrDefault();
        }

        private string FileName(UCRSubmission submission)
        {
            UCRAgency agency = _AgencyDataSource.SelectById<UCRAgency>(_EmpMastLocation, submission.AgencyId);
            return agency.ORI + "_" + submission.Year + submission.Month.ToString("00") + "." + StateConfig(agency.State).FileExtension;
        }

        public GetSubmissionDetailResult GetSubmissionDetail(GetSubmissionDetailRequest request)
        {
            UCRSubmission submission = Submission(request.SubmissionId);
            if (submission == null) return Refuse<GetSubmissionDetailResult>("Submission " + request.SubmissionId + " not found");
            return Answer<GetSubmissionDetailResult, SubmissionDetail>(new SubmissionDetail { Submission = submission, Incidents = Incidents(submission) });
        }

        public GetSubmissionHeadersResult GetSubmissionHeaders(GetSubmissionHeadersRequest request)
        {
            return Answer<GetSubmissionHeadersResult, List<UCRSubmission>>(Submissions(request.AgencyId));
        }

        public GetEditRuleFailuresResult GetRuleFailures(GetEditRuleFailuresRequest request)
        {
            UCRSubmission submission = Submission(request.SubmissionId);
            if (submission == null) return Refuse<GetEditRuleFailuresResult>("Submission " + request.SubmissionId + " not found");
            return Answer<GetEditRuleFailuresResult, List<RuleFailure>>(RuleFailures(Incidents(submission)));
        }

        public CreateSubmissionResult CreateSubmission(CreateSubmissionRequest request)
        {
            if (_AgencyDataSource.SelectById<UCRAgency>(_EmpMastLocation, request.AgencyId) == null)
                return Refuse<CreateSubmissionResult>("Agency " + request.AgencyId + " not found");
            if (_UCRDataSource.Select<UCRSubmission>(_RMSLocation, new { request.AgencyId, request.Year, request.Month }).Any())
                return Refuse<CreateSubmissionResult>("A submission for " + request.Year + "-" + request.Month + " already exists");
            var submission = new UCRSubmission
            {
                AgencyId = request.AgencyId, Year = request.Year, Month = request.Month,
                Status = Open, CreatedBy = request.UserName, CreatedAt = DateTime.Now
            };
            _UCRDataSource.Save(_RMSLocation, submission);
            return Answer<CreateSubmissionResult, UCRSubmission>(submission);
        }

        public DeleteSubmissionResult DeleteSubmission(DeleteSubmissionRequest request)
        {
            UCRSubmission submission = Submission(request.SubmissionId);
            if (submission == null) return Refuse<DeleteSubmissionResult>("Submission " + request.SubmissionId + " not found");
            if (submission.Status == Completed) return Refuse<DeleteSubmissionResult>("A completed submission can't be deleted");
            _UCRDataSource.Delete<UCRSubmission>(_RMSLocation, submission.Id);
            return Answer<DeleteSubmissionResult, int>(submission.Id);
        }

        public CompleteSubmissionResult CompleteSubmission(CompleteSubmissionRequest request)
        {
            UCRSubmission submission = Submission(request.SubmissionId);
            if (submission == null) return Refuse<CompleteSubmissionResult>("Submission " + request.SubmissionId + " not found");
            if (submission.Status == Completed) return Refuse<CompleteSubmissionResult>("The submission is already completed");
            List<UCRIncident> incidents = Incidents(submission);
            int failures = RuleFailures(incidents).Count;
            if (failures > 0) return Refuse<CompleteSubmissionResult>("The submission has " + failures + " rule failures");
            UCRAgency agency = _AgencyDataSource.SelectById<UCRAgency>(_EmpMastLocation, submission.AgencyId);
            UCRSubmissionStateConfig config = StateConfig(agency.State);
            if (config == null) return Refuse<CompleteSubmissionResult>("No submission configuration for state " + agency.State);
            submission.Document = string.Join("\n", incidents.Select(i => string.Join(config.Delimiter,
                agency.ORI, i.IncidentNumber, i.IncidentDate.ToString("yyyy-MM-dd"), i.OffenseCode)));
            submission.Status = Completed;
            _UCRDataSource.Save(_RMSLocation, submission);
            return Answer<CompleteSubmissionResult, UCRSubmission>(submission);
        }

        public GetUCRSubmissionViewListResult GetReportViewList(GetSubmissionViewListRequest request)
        {
            var views = new List<SubmissionView>();
            foreach (UCRSubmission submission in Submissions(request.AgencyId))
            {
                List<UCRIncident> incidents = Incidents(submission);
                views.Add(new SubmissionView { Submission = submission, IncidentCount = incidents.Count, RuleFailureCount = RuleFailures(incidents).Count });
            }
            return Answer<GetUCRSubmissionViewListResult, List<SubmissionView>>(views);
        }

        public GetSubmissionDownloadsResult GetSubmissionDownloads(GetSubmissionDownloadsRequest request)
        {
            return Answer<GetSubmissionDownloadsResult, List<SubmissionDownload>>(Submissions(request.AgencyId).Where(s => s.Status == Completed)
                .Select(s => new SubmissionDownload { SubmissionId = s.Id, FileName = FileName(s) }).ToList());
        }

        public GetSubmissionDocumentResult GetSubmissionDocument(GetSubmissionDocumentRequest request)
        {
            UCRSubmission submission = Submission(request.SubmissionId);
            if (submission == null || submission.Status != Completed)
                return Refuse<GetSubmissionDocumentResult>("No completed submission " + request.SubmissionId);
            return Answer<GetSubmissionDocumentResult, SubmissionDownload>(new SubmissionDownload
            {
                SubmissionId = submission.Id, FileName = FileName(submission), Document = submission.Document
            });
        }

        public GetSubmissionStateConfigResult GetSubmissionStateConfig(GetSubmissionStateConfigRequest request)
        {
            UCRSubmissionStateConfig config = StateConfig(request.State);
            if (config == null) return Refuse<GetSubmissionStateConfigResult>("No submission configuration for state " + request.State);
            return Answer<GetSubmissionStateConfigResult, UCRSubmissionStateConfig>(config);
        }

        public GetUserPermissionsResult GetUserPermissions(GetUserPermissionsRequest request)
        {
            if (string.IsNullOrEmpty(request.UserName)) return Refuse<GetUserPermissionsResult>("No user name given");
            return Answer<GetUserPermissionsResult, List<string>>(_UCRDataSource.Select<UCRUserPermission>(_UserAccessLocation, new { request.UserName })
                .Select(p => p.Permission).ToList());
        }
    }
}
