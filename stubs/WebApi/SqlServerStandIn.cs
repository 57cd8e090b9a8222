// Stand-in for SQL Server: the data models run "exec pr_X @a, @b" with SqlParameters, as SQL
// Server takes them. This EF Core command interceptor, added beside the Pomelo MariaDB provider,
// runs such a command as "CALL pr_X(@a, @b)" (NULL for each trailing parameter left off) and hands
// each SqlParameter to MySqlConnector as a parameter of the same name and value. Every other
// command passes through unchanged.
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore.Diagnostics;
using MySqlConnector;

namespace BrideRen.WebApi;

public class SqlServerStandIn : DbCommandInterceptor
{
    public override DbCommand CommandCreated(CommandEndEventData eventData, DbCommand result)
        => new ExecCommand((MySqlCommand)result);

    /// <summary>
    /// A command whose parameter list takes any DbParameter; on execution it moves them onto the
    /// MySqlConnector command and turns an exec into a CALL.
    /// </summary>
    private sealed class ExecCommand : DbCommand
    {
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, int> ParameterCounts = new();
        private static readonly Regex Exec = new(@"^\s*exec(?:ute)?\s+(\w+)\s*(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private readonly MySqlCommand inner;
        private readonly ParameterList parameters = new();

        public ExecCommand(MySqlCommand inner) => this.inner = inner;

        private MySqlCommand Prepared()
        {
            var match = Exec.Match(inner.CommandText);
            if (match.Success)
            {
                // SQL Server gives a parameter left off the end its default, which is NULL in this
                // schema; a CALL must name them all.
                var args = match.Groups[2].Value.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries).ToList();
                args.AddRange(Enumerable.Repeat("NULL", Math.Max(0, Declared(match.Groups[1].Value) - args.Count)));
                inner.CommandText = $"CALL {match.Groups[1].Value}({string.Join(", ", args)})";
            }
            inner.Parameters.Clear();
            foreach (DbParameter p in parameters)
                inner.Parameters.Add(p as MySqlParameter ?? new MySqlParameter(p.ParameterName, p.Value ?? DBNull.Value));
            return inner;
        }

        private int Declared(string procedure) => ParameterCounts.GetOrAdd(procedure.ToLowerInvariant(), name =>
        {
            using var count = new MySqlCommand("SELECT COUNT(*) FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name", inner.Connection, inner.Transaction);
            count.Parameters.AddWithValue("@name", name);
            return Convert.ToInt32(count.ExecuteScalar());
        });

        public override string CommandText { get => inner.CommandText; set => inner.CommandText = value; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }
        protected override DbConnection DbConnection { get => inner.Connection; set => inner.Connection = (MySqlConnection)value; }
        protected override DbParameterCollection DbParameterCollection => parameters;
        protected override DbTransaction DbTransaction { get => inner.Transaction; set => inner.Transaction = (MySqlTransaction)value; }
        public override void Cancel() => inner.Cancel();
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();
        public override int ExecuteNonQuery() => Prepared().ExecuteNonQuery();
        public override object ExecuteScalar() => Prepared().ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Prepared().ExecuteReader(behavior);
        public override Task<int> ExecuteNonQueryAsync(CancellationToken token) => Prepared().ExecuteNonQueryAsync(token);
        public override Task<object> ExecuteScalarAsync(CancellationToken token) => Prepared().ExecuteScalarAsync(token);
        protected override async Task<DbDataReader> ExecuteDbDataReaderAsync(CommandBehavior behavior, CancellationToken token)
            => await Prepared().ExecuteReaderAsync(behavior, token);
        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A plain list of parameters of any provider.</summary>
    private sealed class ParameterList : DbParameterCollection
    {
        private readonly List<DbParameter> items = new();
        public override int Count => items.Count;
        public override object SyncRoot => items;
        public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains((DbParameter)value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf((DbParameter)value);
        public override int IndexOf(string name) => items.FindIndex(p => p.ParameterName == name);
        public override void Insert(int index, object value) => items.Insert(index, (DbParameter)value);
        public override void Remove(object value) => items.Remove((DbParameter)value);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string name) => items.RemoveAt(IndexOf(name));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string name) => items[IndexOf(name)];
        protected override void SetParameter(int index, DbParameter value) => items[index] = value;
        protected override void SetParameter(string name, DbParameter value) => items[IndexOf(name)] = value;
    }
}
