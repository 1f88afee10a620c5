// Stand-in for SQLite.Net-PCL (SQLite.Net, SQLite.Net.Attributes, SQLite.Net.Interop,
// SQLite.Net.Platform.XamarinAndroid): the members the app calls, doing their work through
// Microsoft.Data.Sqlite. A class is a table of the same name, its public properties the columns.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using SQLite.Net.Attributes;
using SQLite.Net.Interop;

namespace SQLite.Net.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }
}

namespace SQLite.Net.Interop
{
    public interface ISQLitePlatform
    {
    }

    public enum CreateFlags
    {
        None = 0
    }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
    public class SQLitePlatformAndroid : ISQLitePlatform
    {
    }

    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}

namespace SQLite.Net
{
    public class SQLiteConnection : IDisposable
    {
        readonly SqliteConnection connection;

        public SQLiteConnection(ISQLitePlatform platform, string databasePath)
        {
            connection = new SqliteConnection("Data Source=" + databasePath);
            connection.Open();
        }

        static PropertyInfo[] Columns(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToArray();
        }

        static string SqlType(Type type)
        {
            if (type == typeof(byte[])) return "blob";
            if (type == typeof(double) || type == typeof(float)) return "real";
            return type == typeof(string) ? "text" : "integer";
        }

        public int CreateTable<T>(CreateFlags createFlags)
        {
            var columns = Columns(typeof(T)).Select(p => "\"" + p.Name + "\" " + SqlType(p.PropertyType)
                + (p.IsDefined(typeof(PrimaryKeyAttribute)) ? " primary key" : ""));
            // When the table already exists, it is left as it is and no columns are added for new
            // properties. SQLite.Net instead migrates the table by adding the missing columns.
            return CreateCommand("create table if not exists \"" + typeof(T).Name + "\" (" + string.Join(", ", columns) + ")")
                .ExecuteNonQuery();
        }

        /// <summary>
        /// A row whose primary key is already stored replaces that row.
        /// </summary>
        public int InsertOrReplace(object obj)
        {
            var columns = Columns(obj.GetType());
            var sql = "insert or replace into \"" + obj.GetType().Name + "\" (" + string.Join(", ", columns.Select(p => "\"" + p.Name + "\""))
                + ") values (" + string.Join(", ", columns.Select((p, i) => "@p" + i)) + ")";
            return CreateCommand(sql, columns.Select(p => p.GetValue(obj)).ToArray()).ExecuteNonQuery();
        }

        public SQLiteCommand CreateCommand(string cmdText, params object[] ps)
        {
            var command = connection.CreateCommand();
            command.CommandText = cmdText;
            for (int i = 0; i < ps.Length; i++)
                command.Parameters.AddWithValue("@p" + i, ps[i] ?? DBNull.Value);
            return new SQLiteCommand(command);
        }

        public void Close()
        {
            connection.Close();
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    public class SQLiteCommand
    {
        readonly SqliteCommand command;

        internal SQLiteCommand(SqliteCommand command)
        {
            this.command = command;
        }

        internal int ExecuteNonQuery()
        {
            using (command)
                return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Each row becomes a T whose properties take the columns of the same name.
        /// </summary>
        public List<T> ExecuteQuery<T>() where T : new()
        {
            var list = new List<T>();
            using (command)
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        var property = typeof(T).GetProperty(reader.GetName(i));
                        if (property != null && !reader.IsDBNull(i))
                            property.SetValue(row, Convert.ChangeType(reader.GetValue(i), property.PropertyType));
                    }
                    list.Add(row);
                }
            }
            return list;
        }
    }
}
