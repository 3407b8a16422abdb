/*
 * Groups the connection locations of the separate RMS stores into one settings object, with one
 * ORMLiteLocation for each store. Also declares an RMS data source type built on
 * ORMLiteDataSource.
 */
using SolmeTor.Core.DataSources;

namespace SolmeTor.RMS.DataSources
{
    /// <summary>
    /// Each property is set independently, so two stores may share one connection string; tables
    /// are then created once per string and class name.
    /// </summary>
    public class RMSORMLiteDataSourceLocation
    {
        public ORMLiteLocation MobileFormsServerLocation { get; set; }
        public ORMLiteLocation EMPMASTLocation { get; set; }
        public ORMLiteLocation CFGLocation { get; set; }
        public ORMLiteLocation ArrestLocation { get; set; }
        public ORMLiteLocation RMSLocation { get; set; }
        public ORMLiteLocation MBILocation { get; set; }
        public ORMLiteLocation MNILocation { get; set; }
        public ORMLiteLocation QuasaToLocation { get; set; }
        public ORMLiteLocation UserAccessLocation { get; set; }
        public ORMLiteLocation PawnLocation { get; set; }
        public ORMLiteLocation OffenseLocation { get; set; }
    }

    /// <summary>
    /// Adds no members, so it behaves exactly like ORMLiteDataSource, including its protected
    /// Open&lt;T&gt;.
    /// </summary>
    public class RMSORMLiteDataSource : ORMLiteDataSource
    {
    }
}
