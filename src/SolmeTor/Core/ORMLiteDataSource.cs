/*
 * Maps record classes onto PostgreSQL tables through Dapper and Npgsql, building all SQL from
 * reflection over each class's public properties. Every public method opens a new connection
 * through Open<T>, runs one statement and disposes the connection. Open<T> also creates the
 * class's table the first time a given connection string and class name are seen in the process.
 * Select turns a query object into equality tests, SelectById narrows that to Id, Save inserts or
 * updates depending on whether Id is 0, and Delete removes by Id.
 */
using Dapper;
using Npgsql;
using SolmeTor.Core.Foundation.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace SolmeTor.Core.DataSources
{
    /// <summary>
    /// Holds only the connection string, which is also half of the key that decides whether a table
    /// still needs creating.
    /// </summary>
    public class ORMLiteLocation
    {
        public string ConnectionString { get; set; }
    }

    // Each record class is a table of the same name, created when first used.
    public class ORMLiteDataSource
    {
        /// <summary>
        /// Keys have the form "connection string|class name" and are shared by every instance and
        /// subclass. Add and CREATE run under one lock, so two threads cannot both create the same
        /// table.
        /// </summary>
        private static readonly HashSet<string> CreatedTables = new HashSet<string>();

        private static string Quote(string name)
        {
            // Quoting keeps PostgreSQL from folding mixed-case names such as TrafficCrashId to
            // lower case, so columns keep the exact property names.
            return "\"" + name + "\"";
        }

        private static IEnumerable<PropertyInfo> Columns(Type type)
        {
            // Includes inherited public properties but leaves out Id, which is created separately
            // as the serial key. Read-only properties are also skipped, so they never become
            // columns.
            return type.GetProperties().Where(p => p.CanWrite && p.Name != "Id");
        }

        private static string ColumnType(Type type)
        {
            // Unwraps Nullable first, so DateTime? becomes timestamp and int? becomes integer;
            // string and every other type fall through to text.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(int)) return "integer";
            if (type == typeof(DateTime)) return "timestamp";
            return "text";
        }

        protected IDbConnection Open<T>(ORMLiteLocation location)
        {
            var connection = new NpgsqlConnection(location.ConnectionString);
            connection.Open();
            lock (CreatedTables)
            {
                // Because of IF NOT EXISTS, an existing table is left unchanged, and a property
                // added to the class later gets no new column.
                if (CreatedTables.Add(location.ConnectionString + "|" + typeof(T).Name))
                {
                    connection.Execute("CREATE TABLE IF NOT EXISTS " + Quote(typeof(T).Name) + " (\"Id\" serial PRIMARY KEY"
                        + string.Concat(Columns(typeof(T)).Select(p => ", " + Quote(p.Name) + " " + ColumnType(p.PropertyType))) + ")");
                }
            }
            return connection;
        }

        // The records whose columns equal the query's given (non-empty) properties of the same name.
        public List<T> Select<T>(ORMLiteLocation location, object query) where T : Record
        {
            var where = new List<string>();
            var parameters = new DynamicParameters();
            foreach (PropertyInfo property in query.GetType().GetProperties())
            {
                object value = property.GetValue(query, null);
                // Skips null, the empty string, boxed int 0 and any property T does not have. For
                // example, AgencyId 0 with Status "Open" gives only "Status" = @Status.
                if (value == null || value.Equals("") || value.Equals(0) || typeof(T).GetProperty(property.Name) == null) continue;
                where.Add(Quote(property.Name) + " = @" + property.Name);
                parameters.Add(property.Name, value);
            }
            using (IDbConnection connection = Open<T>(location))
            {
                // With no conditions left, every row of the table comes back; results are always
                // sorted by Id.
                return connection.Query<T>("SELECT * FROM " + Quote(typeof(T).Name) + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "")
                    + " ORDER BY \"Id\"", parameters).ToList();
            }
        }

        public T SelectById<T>(ORMLiteLocation location, int id) where T : Record
        {
            // An id of 0 returns null without opening a connection; otherwise the anonymous Id
            // property becomes the single filter.
            return id == 0 ? null : Select<T>(location, new { Id = id }).FirstOrDefault();
        }

        // Inserts the record when its Id is 0, else updates it; false when there is no record to update.
        public bool Save<T>(ORMLiteLocation location, T record) where T : Record
        {
            List<string> columns = Columns(typeof(T)).Select(p => p.Name).ToList();
            using (IDbConnection connection = Open<T>(location))
            {
                if (record.Id == 0)
                {
                    // Dapper binds each @name from the record's property of that name, and
                    // RETURNING writes the new serial value back into record.Id.
                    record.Id = connection.ExecuteScalar<int>("INSERT INTO " + Quote(typeof(T).Name) + " (" + string.Join(", ", columns.Select(Quote))
                        + ") VALUES (" + string.Join(", ", columns.Select(c => "@" + c)) + ") RETURNING \"Id\"", record);
                    return true;
                }
                // Returns false when no row has the record's Id.
                return connection.Execute("UPDATE " + Quote(typeof(T).Name) + " SET " + string.Join(", ", columns.Select(c => Quote(c) + " = @" + c))
                    + " WHERE \"Id\" = @Id", record) > 0;
            }
        }

        public bool Delete<T>(ORMLiteLocation location, int id) where T : Record
        {
            using (IDbConnection connection = Open<T>(location))
            {
                return connection.Execute("DELETE FROM " + Quote(typeof(T).Name) + " WHERE \"Id\" = @id", new { id }) > 0;
            }
        }
    }
}
