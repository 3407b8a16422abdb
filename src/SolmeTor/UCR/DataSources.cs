/*
 * Data source types over ORMLite. Only IncidentDataSource adds behaviour: it narrows an agency's
 * incidents to one calendar month.
 */
using SolmeTor.Core.DataSources;
using SolmeTor.UCR.Models;
using System.Collections.Generic;
using System.Linq;

namespace SolmeTor.UCR.DataSources
{
    // Submissions, state submission configurations and user permissions.
    public class UCRORMLiteDataSource : ORMLiteDataSource
    {
    }

    public class AgencyDataSource : ORMLiteDataSource
    {
    }

    public class IncidentDataSource : ORMLiteDataSource
    {
        public List<UCRIncident> GetIncidents(ORMLiteLocation location, int agencyId, int year, int month)
        {
            // Only AgencyId is queried. Year and month filter the list in memory, so an incident
            // dated 2023-03-15 matches year 2023, month 3.
            return Select<UCRIncident>(location, new { AgencyId = agencyId })
                .Where(i => i.IncidentDate.Year == year && i.IncidentDate.Month == month).ToList();
        }
    }
}
