/*
 * Serves the submission workflow for agencies. An agency gets one submission per year and month,
 * the incidents of that month are checked against edit rules, and completing the submission writes
 * a delimited document that can then be downloaded. Three ORMLite locations are built once from
 * the connection strings: submissions, state configurations and incidents use RMS, agencies use
 * EmpMast and permissions use UserAccess. Handlers taking a submission id go through
 * WithSubmission, which refuses missing ids. Answers come from Answer, which sets Success and
 * Data, or from Refuse, which sets only Message. Status starts as Open, and Completed blocks
 * deletion and unlocks the document and downloads.
 */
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

    public class UCRWebService<TUCRDataSource, TAgencyDataSource, TIncidentDataSource> : IUCRWebService
        where TUCRDataSource : UCRORMLiteDataSource, new()
        where TAgencyDataSource : AgencyDataSource, new()
        where TIncidentDataSource : IncidentDataSource, new()
    {
        /// <summary>
        /// The one status value compared by delete, complete, downloads and document; creation sets
        /// Open.
        /// </summary>
        private const string Completed = "Completed";
        /// <summary>
        /// Each service instance creates its own three data sources.
        /// </summary>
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

        /// <summary>
        /// TResult is bound to Result&lt;T&gt;, so the data must fit the specific result;
        /// GetSubmissionHeadersResult, for example, takes only List&lt;UCRSubmission&gt;.
        /// </summary>
        private static TResult Answer<TResult, T>(TResult result, T data) where TResult : Result<T>
        {
            result.Success = true;
            result.Data = data;
            return result;
        }

        private static TResult Refuse<TResult>(string message) where TResult : IResult, new()
        {
            // Only Message is set, so Success keeps whatever a new TResult starts with.
            TResult result = new TResult();
            result.Message = message;
            return result;
        }

        // Answers what the given submission gives, or refuses when there is none.
        private TResult WithSubmission<TResult>(int submissionId, Func<UCRSubmission, TResult> answer) where TResult : IResult, new()
        {
            UCRSubmission submission = _UCRDataSource.SelectById<UCRSubmission>(_RMSLocation, submissionId);
            // The answer delegate runs only for a found submission.
            return submission == null ? Refuse<TResult>("Submission " + submissionId + " not found") : answer(submission);
        }

        private List<UCRSubmission> Submissions(int agencyId)
        {
            return _UCRDataSource.Select<UCRSubmission>(_RMSLocation, new { AgencyId = agencyId });
        }

        private List<UCRIncident> Incidents(UCRSubmission submission)
        {
            // Incidents are not stored with a submission. They are found anew from its agency and
            // period on each call, so counts and rule failures follow later incident edits.
            return _IncidentDataSource.GetIncidents(_RMSLocation, submission.AgencyId, submission.Year, submission.Month);
        }

        // The edit rules: every incident has a number and an offense code.
        private static List<RuleFailure> RuleFailures(IEnumerable<UCRIncident> incidents)
        {
            var failures = new List<RuleFailure>();
            foreach (UCRIncident incident in incidents)
            {
                // Each missing field adds its own failure, so an incident with neither number nor
                // offense code gives two entries.
                if (string.IsNullOrEmpty(incident.IncidentNumber)) failures.Add(new RuleFailure { IncidentId = incident.Id, Rule = "No incident number" });
                if (string.IsNullOrEmpty(incident.OffenseCode)) failures.Add(new RuleFailure { IncidentId = incident.Id, Rule = "No offense code" });
            }
            return failures;
        }

        private UCRSubmissionStateConfig StateConfig(string state)
        {
            // A null or empty state gives null without a query, the same as a state with no row.
            if (string.IsNullOrEmpty(state)) return null;
            // With several rows for a state, the first one returned is used.
            return _UCRDataSource.Select<UCRSubmissionStateConfig>(_RMSLocation, new { State = state }).FirstOrDefault();
        }

        private UCRAgency Agency(int agencyId)
        {
            // Agencies are read from EmpMast, not from the RMS location.
            return _AgencyDataSource.SelectById<UCRAgency>(_EmpMastLocation, agencyId);
        }

        private SubmissionDownload Download(UCRSubmission submission)
        {
            UCRAgency agency = Agency(submission.AgencyId);
            // The name is ORI, an underscore, the year, the two-digit month, a dot and the state's
            // extension: ORI X1 for March 2023 with extension txt gives X1_202303.txt.
            string fileName = agency.ORI + "_" + submission.Year + submission.Month.ToString("00") + "." + StateConfig(agency.State).FileExtension;
            // Document is the text stored at completion; nothing is regenerated here.
            return new SubmissionDownload { SubmissionId = submission.Id, FileName = fileName, Document = submission.Document };
        }

        public GetSubmissionDetailResult GetSubmissionDetail(GetSubmissionDetailRequest request)
        {
            return WithSubmission(request.SubmissionId, s => Answer(new GetSubmissionDetailResult(), new SubmissionView { Submission = s, Incidents = Incidents(s) }));
        }

        public GetSubmissionHeadersResult GetSubmissionHeaders(GetSubmissionHeadersRequest request)
        {
            // No agency check is made, so an unknown id still gets a successful answer.
            return Answer(new GetSubmissionHeadersResult(), Submissions(request.AgencyId));
        }

        public GetEditRuleFailuresResult GetRuleFailures(GetEditRuleFailuresRequest request)
        {
            // Rules run on the incidents as they are now, whatever the submission's status.
            return WithSubmission(request.SubmissionId, s => Answer(new GetEditRuleFailuresResult(), RuleFailures(Incidents(s))));
        }

        public CreateSubmissionResult CreateSubmission(CreateSubmissionRequest request)
        {
            // The agency must exist in EmpMast before the period is checked.
            if (Agency(request.AgencyId) == null) return Refuse<CreateSubmissionResult>("Agency " + request.AgencyId + " not found");
            // Any saved submission for the same agency, year and month refuses creation, whatever
            // its status, so a completed period can't be started again.
            if (_UCRDataSource.Select<UCRSubmission>(_RMSLocation, new { request.AgencyId, request.Year, request.Month }).Any())
                return Refuse<CreateSubmissionResult>("The agency has a submission for this period");
            var submission = new UCRSubmission
            {
                AgencyId = request.AgencyId, Year = request.Year, Month = request.Month, Status = "Open", CreatedBy = request.UserName, CreatedAt = DateTime.Now
            };
            _UCRDataSource.Save(_RMSLocation, submission);
            // The answer carries this same object, so it shows whatever Save left on it.
            return Answer(new CreateSubmissionResult(), submission);
        }

        public DeleteSubmissionResult DeleteSubmission(DeleteSubmissionRequest request)
        {
            return WithSubmission(request.SubmissionId, s =>
            {
                // Only Completed blocks deletion; Open or any other status is deleted.
                if (s.Status == Completed) return Refuse<DeleteSubmissionResult>("A completed submission can't be deleted");
                _UCRDataSource.Delete<UCRSubmission>(_RMSLocation, s.Id);
                return Answer(new DeleteSubmissionResult(), s.Id);
            });
        }

        public CompleteSubmissionResult CompleteSubmission(CompleteSubmissionRequest request)
        {
            return WithSubmission(request.SubmissionId, s =>
            {
                // The same list is checked by the rules and written to the document, so both see
                // one snapshot of the period.
                List<UCRIncident> incidents = Incidents(s);
                if (s.Status == Completed) return Refuse<CompleteSubmissionResult>("The submission is already completed");
                // Any failure at all refuses. The failures themselves are available from
                // GetRuleFailures.
                if (RuleFailures(incidents).Any()) return Refuse<CompleteSubmissionResult>("The submission has rule failures");
                UCRAgency agency = Agency(s.AgencyId);
                UCRSubmissionStateConfig config = StateConfig(agency.State);
                // A missing configuration refuses before anything is changed or saved.
                if (config == null) return Refuse<CompleteSubmissionResult>("No submission configuration for state " + agency.State);
                // Builds one line per incident, joined by \n, with the fields ORI, number, date
                // and offense code. With delimiter | an incident 24-001 of 2023-03-05 with code
                // 13A gives X1|24-001|2023-03-05|13A. No incidents give an empty document.
                s.Document = string.Join("\n", incidents.Select(i => string.Join(config.Delimiter, agency.ORI, i.IncidentNumber, i.IncidentDate.ToString("yyyy-MM-dd"), i.OffenseCode)));
                // Status and document are saved together in one Save, only after all checks pass.
                s.Status = Completed;
                _UCRDataSource.Save(_RMSLocation, s);
                return Answer(new CompleteSubmissionResult(), s);
            });
        }

        public GetUCRSubmissionViewListResult GetReportViewList(GetSubmissionViewListRequest request)
        {
            return Answer(new GetUCRSubmissionViewListResult(), Submissions(request.AgencyId).Select(s =>
            {
                // Each submission costs its own incident query.
                List<UCRIncident> incidents = Incidents(s);
                return new SubmissionView { Submission = s, IncidentCount = incidents.Count, RuleFailureCount = RuleFailures(incidents).Count };
            }).ToList());
        }

        public GetSubmissionDownloadsResult GetSubmissionDownloads(GetSubmissionDownloadsRequest request)
        {
            // Only completed submissions are listed, and Download reads the agency and state
            // configuration for each one.
            return Answer(new GetSubmissionDownloadsResult(), Submissions(request.AgencyId).Where(s => s.Status == Completed).Select(Download).ToList());
        }

        public GetSubmissionDocumentResult GetSubmissionDocument(GetSubmissionDocumentRequest request)
        {
            // Only submissions that passed completion are served.
            return WithSubmission(request.SubmissionId, s => s.Status != Completed
                ? Refuse<GetSubmissionDocumentResult>("The submission is not completed") : Answer(new GetSubmissionDocumentResult(), Download(s)));
        }

        public GetSubmissionStateConfigResult GetSubmissionStateConfig(GetSubmissionStateConfigRequest request)
        {
            UCRSubmissionStateConfig config = StateConfig(request.State);
            // A null or empty state gets the same refusal as an unknown one.
            if (config == null) return Refuse<GetSubmissionStateConfigResult>("No submission configuration for state " + request.State);
            return Answer(new GetSubmissionStateConfigResult(), config);
        }

        public GetUserPermissionsResult GetUserPermissions(GetUserPermissionsRequest request)
        {
            // An empty name is refused before any query.
            if (string.IsNullOrEmpty(request.UserName)) return Refuse<GetUserPermissionsResult>("No user name given");
            List<UCRUserPermission> permissions = _UCRDataSource.Select<UCRUserPermission>(_UserAccessLocation, new { request.UserName });
            // Duplicate permission rows give duplicate names.
            return Answer(new GetUserPermissionsResult(), permissions.Select(p => p.Permission).ToList());
        }
    }
}
