using SolmeTor.Core.DataSources;
using SolmeTor.Core.Foundation.Models;
using SolmeTor.Login;
using SolmeTor.RMS.DataSources;
using SolmeTor.RMS.Models;
using SolmeTor.RMS.Models.CFG.Protocols;
using SolmeTor.RMS.Models.MasterIndexes.Protocols;
using SolmeTor.RMS.Models.Protocols;
using SolmeTor.ZenvoTraICJIS.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolmeTor.RMS.WebServices
{
    public abstract partial class RMSWebService<TDataSource, TDataSourceLocation, TZenvoTraICJISConfigurations, TZenvoTraICJISVPNConfiguration>
    {
        public IResult GetCfgIssuedNumbers(GetCfgIssuedNumbersRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult GetCfgIssuedNumbersLogs(GetCfgIssuedNumbersLogsRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult PostCfgIssuedNumbersNumberStatus(PostCfgIssuedNumbersNumberStatusRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult DeleteCfgIssuedNumbers(DeleteCfgIssuedNumbersRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult PostCfgIssuedNumbers(PostCfgIssuedNumbersRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult GetReportNumbersCounts(GetReportNumbersCountsRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult PostUpdatePassword(PostUpdatePasswordRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult LinkCfgOfficerProfileToEmpMast(LinkCfgOfficerProfileToEmpMastRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult Login(LoginRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult GetMobileFormsReportPDF(GetMobileFormsReportPDFRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult GetCanCreateSupplement(GetCanCreateSupplementRequest request)
        {
            throw new NotImplementedException();
        }

        public IResult CreateTrafficCrashSupplement(CreateTrafficCrashSupplementRequest request)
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
