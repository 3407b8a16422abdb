/*
 * Request and result types of the submission web service. Each request derives from
 * SubmissionRequest or AgencyRequest, depending on which id it carries, so each empty subclass
 * only gives an operation its own type. Each result type fixes the data type of Result<T> for one
 * operation.
 */
using SolmeTor.Core.Foundation.Models;
using System.Collections.Generic;

namespace SolmeTor.UCR.Models.Protocols
{
    public class SubmissionRequest
    {
        public int SubmissionId { get; set; }
    }

    public class AgencyRequest
    {
        public int AgencyId { get; set; }
    }

    public class GetSubmissionDetailRequest : SubmissionRequest { }
    public class GetSubmissionHeadersRequest : AgencyRequest { }
    public class GetEditRuleFailuresRequest : SubmissionRequest { }

    /// <summary>
    /// Year and Month pick the period, and UserName is stored as CreatedBy.
    /// </summary>
    public class CreateSubmissionRequest : AgencyRequest
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public string UserName { get; set; }
    }

    public class DeleteSubmissionRequest : SubmissionRequest { }
    public class CompleteSubmissionRequest : SubmissionRequest { }
    public class GetSubmissionViewListRequest : AgencyRequest { }
    public class GetSubmissionDownloadsRequest : AgencyRequest { }

    public class GetSubmissionStateConfigRequest
    {
        public string State { get; set; }
    }

    public class GetUserPermissionsRequest
    {
        public string UserName { get; set; }
    }

    public class GetSubmissionDocumentRequest : SubmissionRequest { }
    public class GetSubmissionDetailResult : Result<SubmissionView> { }
    public class GetSubmissionHeadersResult : Result<List<UCRSubmission>> { }
    public class GetEditRuleFailuresResult : Result<List<RuleFailure>> { }
    public class CreateSubmissionResult : Result<UCRSubmission> { }
    /// <summary>
    /// Carries the id of the deleted submission.
    /// </summary>
    public class DeleteSubmissionResult : Result<int> { }
    /// <summary>
    /// Carries the submission with its Document written and its status Completed.
    /// </summary>
    public class CompleteSubmissionResult : Result<UCRSubmission> { }
    public class GetUCRSubmissionViewListResult : Result<List<SubmissionView>> { }
    public class GetSubmissionDownloadsResult : Result<List<SubmissionDownload>> { }
    public class GetSubmissionStateConfigResult : Result<UCRSubmissionStateConfig> { }
    /// <summary>
    /// Permission names only, not the permission records.
    /// </summary>
    public class GetUserPermissionsResult : Result<List<string>> { }
    /// <summary>
    /// Carries the file name and stored document of a completed submission.
    /// </summary>
    public class GetSubmissionDocumentResult : Result<SubmissionDownload> { }
}
