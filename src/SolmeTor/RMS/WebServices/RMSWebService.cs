/*
 * Gives derived web services generic record access against ORMLite locations and wraps each
 * outcome in an IResult. Find, Select, Save and Delete first check ConfigurationError and answer
 * with a fixed configuration failure instead of touching the data source. Get and Lookup reach
 * that check through Find and Select. Hits carry the record, list or id through Result<T>.Ok,
 * while misses give a Result<object> with only a Message set. All helpers share one lazily created
 * TDataSource, and a subclass supplies the locations through the abstract DataSourceLocation.
 */
using SolmeTor.Core.DataSources;
using SolmeTor.Core.Foundation.Models;
using SolmeTor.RMS.DataSources;
using SolmeTor.RMS.Models;
using SolmeTor.RMS.Models.Protocols;
using SolmeTor.ZenvoTraICJIS.Models;
using System.Collections.Generic;
using System.Linq;

namespace SolmeTor.RMS.WebServices
{
    public abstract partial class RMSWebService<TDataSource, TDataSourceLocation, TZenvoTraICJISConfigurations, TZenvoTraICJISVPNConfiguration>
        where TDataSource : RMSORMLiteDataSource, new()
        where TDataSourceLocation : RMSORMLiteDataSourceLocation
        where TZenvoTraICJISConfigurations : IDictionary<string, ZenvoTraICJISConfiguration>
        where TZenvoTraICJISVPNConfiguration : ZenvoTraICJISVPNConfiguration
    {
        /// <summary>
        /// When true, every data helper answers with ConfigurationFailed before the data source is
        /// created or queried.
        /// </summary>
        protected abstract bool ConfigurationError { get; }
        public abstract TDataSourceLocation DataSourceLocation { get; set; }
        public abstract string CrystalPath { get; set; }
        public abstract IEnumerable<string> CrystalDatabaseConnections { get; set; }
        public abstract TZenvoTraICJISConfigurations ZenvoTraICJISConfigurations { get; }
        public abstract TZenvoTraICJISVPNConfiguration ZenvoTraICJISVPNConfiguration { get; }

        private TDataSource _DataSource;
        /// <summary>
        /// Created on first access, then reused by every helper.
        /// </summary>
        protected TDataSource DataSource
        {
            get { return _DataSource ?? (_DataSource = new TDataSource()); }
        }

        private ORMLiteLocation MobileForms
        {
            get { return DataSourceLocation.MobileFormsServerLocation; }
        }

        private ORMLiteLocation CFG
        {
            get { return DataSourceLocation.CFGLocation; }
        }

        protected static IResult Failed(string message)
        {
            // Only Message is set, and no data is attached.
            return new Result<object> { Message = message };
        }

        protected IResult ConfigurationFailed()
        {
            return Failed("The service configuration (WebConfig.json) could not be read");
        }

        protected IResult Get<T>(ORMLiteLocation location, int id) where T : Record
        {
            // Id 0 passes a null lookup value, so Find fails with "T  not found" (a double space)
            // without querying. Any other id queries by Id.
            return Find<T>(location, id == 0 ? null : id.ToString(), new { Id = id });
        }

        // The first record that matches the query, once the value it is looked up by is given.
        protected IResult Find<T>(ORMLiteLocation location, string value, object query) where T : Record
        {
            if (ConfigurationError) return ConfigurationFailed();
            // The value only gates the query and names the miss in the message; the match itself
            // comes from query. A null or empty value fails without a database call.
            T record = string.IsNullOrEmpty(value) ? null : DataSource.Select<T>(location, query).FirstOrDefault();
            return record == null ? Failed(typeof(T).Name + " " + value + " not found") : Result<T>.Ok(record);
        }

        protected IResult Select<T>(ORMLiteLocation location, object query) where T : Record
        {
            if (ConfigurationError) return ConfigurationFailed();
            return Result<List<T>>.Ok(DataSource.Select<T>(location, query));
        }

        protected IResult Save<T>(ORMLiteLocation location, T record) where T : Record
        {
            if (ConfigurationError) return ConfigurationFailed();
            if (record == null) return Failed("No " + typeof(T).Name + " given");
            // A false from Save is reported as not found, naming the record's Id.
            return DataSource.Save(location, record) ? Result<T>.Ok(record) : Failed(typeof(T).Name + " " + record.Id + " not found");
        }

        protected IResult Delete<T>(ORMLiteLocation location, int id) where T : Record
        {
            if (ConfigurationError) return ConfigurationFailed();
            // The success data is the deleted id, not the record.
            return DataSource.Delete<T>(location, id) ? Result<int>.Ok(id) : Failed(typeof(T).Name + " " + id + " not found");
        }

        protected IResult Lookup(string configName, CfgLookupRequest request)
        {
            // Lookup rows come from the CFG location, filtered by config name and the request's
            // ParentCode.
            return Select<CfgLookup>(CFG, new { ConfigName = configName, request.ParentCode });
        }
    }
}
