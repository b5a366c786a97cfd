// Stand-in for the suite's agent framework (Sage.AOF, Sage.Data.AOF) and its notification types:
// agents activated on a working set, composite agents, the data agents that run a command on the
// working set's default connection, the generic validation agents, and the entity service that
// runs an agent by its AgentId. The connection is the host's: a command's result comes from what
// the host registered under that command name (DataConnection.RegisterCommand), and a service's
// agents from the factories it registered (DataConnection.RegisterService).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Sage.Data.AOF;
using Sage.Messaging;
using Sage.Messaging.Notifications.Validation;

namespace Sage.Messaging.Notifications.Validation
{
    public class RowColumnException : Exception
    {
        public enum MessageType
        {
            Error,
            Warning
        }

        public RowColumnException(DataRow row, string column, string message, DataRowAction action, MessageType type)
            : base(message)
        {
            Row = row;
            Column = column;
            Action = action;
            Type = type;
        }

        public DataRow Row { get; private set; }
        public string Column { get; private set; }
        public DataRowAction Action { get; private set; }
        public MessageType Type { get; private set; }
    }
}

namespace Sage.AOF
{
    public interface IAgent
    {
        void Activate(WorkingSet workingSet);
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class AgentIdAttribute : Attribute
    {
        public AgentIdAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }

    public enum WorkingSetScope
    {
        Private,
        Local
    }

    /// <summary>
    /// A board that keeps what is sent to it: (descriptor XML, body) pairs.
    /// </summary>
    public class WorkingSetMessageBoard : IMessageBoard
    {
        public readonly List<KeyValuePair<string, object>> Messages = new List<KeyValuePair<string, object>>();

        public string SendMessage(string descriptorXml, object body)
        {
            Messages.Add(new KeyValuePair<string, object>(descriptorXml, body));
            return "<Response><MessageResponse Status=\"Succeeded\"/></Response>";
        }
    }

    /// <summary>
    /// Named values shared by the agents of one run, and its message boards.
    /// </summary>
    public class WorkingSet
    {
        private readonly Hashtable _values = new Hashtable();
        private readonly Dictionary<WorkingSetScope, WorkingSetMessageBoard> _boards = new Dictionary<WorkingSetScope, WorkingSetMessageBoard>();

        public WorkingSet(DataConnection defaultConnection)
        {
            DefaultConnection = defaultConnection;
        }

        public DataConnection DefaultConnection { get; private set; }

        public bool Contains(string name)
        {
            return _values.ContainsKey(name);
        }

        public object GetValue(string name)
        {
            return _values[name];
        }

        public void SetValue(string name, object value)
        {
            _values[name] = value;
        }

        /// <summary>
        /// The values whose names start with '@': a command's parameters.
        /// </summary>
        public Hashtable Parameters
        {
            get
            {
                Hashtable parameters = new Hashtable();
                foreach (DictionaryEntry value in _values)
                {
                    if (((string)value.Key).StartsWith("@"))
                    {
                        parameters.Add(value.Key, value.Value);
                    }
                }
                return parameters;
            }
        }

        public IMessageBoard MessageBoard(WorkingSetScope scope)
        {
            WorkingSetMessageBoard board;
            if (!_boards.TryGetValue(scope, out board))
            {
                _boards[scope] = board = new WorkingSetMessageBoard();
            }
            return board;
        }
    }

    public abstract class Agent : IAgent
    {
        protected WorkingSet workingSet;

        public void Activate(WorkingSet workingSet)
        {
            this.workingSet = workingSet;
            OnActivate();
        }

        protected virtual void OnActivate()
        {
        }
    }

    public class CompositeAgent : Agent
    {
        private readonly List<IAgent> _agents = new List<IAgent>();

        public string InstanceName { get; set; }

        public void AddAgent(IAgent agent)
        {
            _agents.Add(agent);
        }

        protected override void OnActivate()
        {
            foreach (IAgent agent in _agents)
            {
                agent.Activate(workingSet);
            }
        }
    }

    /// <summary>
    /// Base of the validation agents: finds the table in the working set's data set, and reports
    /// a failure on the working set's private board, then throws it.
    /// </summary>
    public abstract class TableAgent : Agent
    {
        protected DataTable FindTable(string dataSetName, string tableName)
        {
            DataSet data = workingSet.GetValue(dataSetName) as DataSet;
            return data == null ? null : data.Tables[tableName];
        }

        protected void Fail(DataRow row, string column, string message)
        {
            RowColumnException e = new RowColumnException(row, column, message, DataRowAction.Nothing, RowColumnException.MessageType.Error);
            workingSet.MessageBoard(WorkingSetScope.Private).SendMessage(new MessageTypeDescriptor("Validator").Xml, e);
            throw e;
        }
    }

    /// <summary>
    /// Checks a table's rows by what its members configure: required fields, numeric fields that
    /// may not be signed, and maximum values.
    /// </summary>
    public class MetaDataTableValidatorAgent : TableAgent
    {
        public MetaDataTableValidatorAgent(string sourceTableName, string dataSetName, string tableName)
        {
            SourceTableName = sourceTableName;
            DataSetName = dataSetName;
            TableName = tableName;
            SignedNumericOverrides = new Hashtable();
            MaximumValueOverrides = new Hashtable();
            AdditionalRequiredFields = new StringCollection();
        }

        public string SourceTableName { get; private set; }
        public string DataSetName { get; private set; }
        public string TableName { get; private set; }
        public Hashtable SignedNumericOverrides { get; private set; }
        public Hashtable MaximumValueOverrides { get; private set; }
        public StringCollection AdditionalRequiredFields { get; private set; }

        protected override void OnActivate()
        {
            DataTable table = FindTable(DataSetName, TableName);
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        foreach (string field in AdditionalRequiredFields)
                        {
                            Check(row, field, row[field]);
                        }
                        foreach (DataColumn column in table.Columns)
                        {
                            Check(row, column.ColumnName, row[column]);
                        }
                    }
                }
            }
        }

        protected void Check(DataRow row, string column, object value)
        {
            string text = value == null ? "" : value.ToString();
            if (AdditionalRequiredFields.Contains(column) && text.Length == 0)
            {
                Fail(row, column, column + " is required.");
            }
            double number;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return;
            }
            if (false.Equals(SignedNumericOverrides[column]) && number < 0)
            {
                Fail(row, column, column + " can't be negative.");
            }
            if (MaximumValueOverrides.ContainsKey(column)
                && number > double.Parse(MaximumValueOverrides[column].ToString(), CultureInfo.InvariantCulture))
            {
                Fail(row, column, column + " can't be more than " + MaximumValueOverrides[column] + ".");
            }
        }
    }

    /// <summary>
    /// The same checks as each value changes.
    /// </summary>
    public class MetaDataTableEventValidatorAgent : MetaDataTableValidatorAgent
    {
        public MetaDataTableEventValidatorAgent(string sourceTableName, string dataSetName, string tableName)
            : base(sourceTableName, dataSetName, tableName)
        {
        }

        protected override void OnActivate()
        {
            DataTable table = FindTable(DataSetName, TableName);
            if (table != null)
            {
                table.ColumnChanging += (sender, e) => Check(e.Row, e.Column.ColumnName, e.ProposedValue);
            }
        }
    }

    public class RowManagementAgent : Agent
    {
        public enum RowDeletionManagement
        {
            Delete,
            MarkRowDeleted
        }

        public string SourceTableName { get; set; }
        public RowDeletionManagement ManageRowDeletion { get; set; }
        public string DataSet { get; set; }
        public string TableName { get; set; }
    }

    public class FormattingAgent : Agent
    {
        public string SourceTableName { get; set; }
        public string DataSetWorkingSetName { get; set; }
        public string DataTableWorkingSetName { get; set; }
    }

    /// <summary>
    /// Once every key segment of a row holds a value, asks the count command whether the key is
    /// taken, and fails when it is.
    /// </summary>
    public class UniqueIDValidationAgent : TableAgent
    {
        public UniqueIDValidationAgent()
        {
            ParameterMap = new Hashtable();
            AdditionalRequiredKeySegments = new List<string>();
        }

        public string SourceTableName { get; set; }
        public string DataSetName { get; set; }
        public string DataTableName { get; set; }
        public string Service { get; set; }
        public string Command { get; set; }
        public Hashtable ParameterMap { get; private set; }
        public string ReturnParamName { get; set; }
        public List<string> AdditionalRequiredKeySegments { get; private set; }

        protected override void OnActivate()
        {
            DataTable table = FindTable(DataSetName, DataTableName);
            if (table != null)
            {
                table.ColumnChanged += Table_ColumnChanged;
            }
        }

        private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // A key equal to the row's own stored key is not a duplicate.
            if (!ParameterMap.ContainsKey(e.Column.ColumnName)
                || AdditionalRequiredKeySegments.Any(segment => e.Row[segment].ToString().Length == 0)
                || (e.Row.HasVersion(DataRowVersion.Original)
                    && ParameterMap.Keys.Cast<string>().All(key => e.Row[key].Equals(e.Row[key, DataRowVersion.Original]))))
            {
                return;
            }
            Hashtable parameters = new Hashtable();
            foreach (DictionaryEntry map in ParameterMap)
            {
                parameters.Add(map.Value, e.Row[(string)map.Key]);
            }
            Hashtable result = new EntityService(workingSet.DefaultConnection).ExecuteAndReturn(Service + ":" + Command, parameters, new string[] { ReturnParamName });
            if (Convert.ToInt32(result[ReturnParamName]) > 0)
            {
                Fail(e.Row, e.Column.ColumnName, "The ID " + string.Join(" ", AdditionalRequiredKeySegments.Select(s => e.Row[s].ToString())) + " is already used.");
            }
        }
    }
}

namespace Sage.Data.AOF
{
    using Sage.AOF;

    /// <summary>
    /// The host's connection: the commands it answers and the agent factories of its services.
    /// </summary>
    public class DataConnection
    {
        private readonly Dictionary<string, Func<Hashtable, object>> _commands = new Dictionary<string, Func<Hashtable, object>>();
        private readonly Dictionary<string, object[]> _services = new Dictionary<string, object[]>();

        /// <summary>
        /// A command gets the run's parameters ('@' names; an update also gets its table under the
        /// table's name) and returns a DataTable, a scalar, or nothing.
        /// </summary>
        public void RegisterCommand(string command, Func<Hashtable, object> run)
        {
            _commands[command] = run;
        }

        public void RegisterService(string service, params object[] factories)
        {
            _services[service] = factories;
        }

        public object Execute(string command, Hashtable parameters)
        {
            Func<Hashtable, object> run;
            if (!_commands.TryGetValue(command, out run))
            {
                throw new DataException("Command " + command + " is not registered.");
            }
            return run(parameters);
        }

        internal IAgent FindAgent(string service, string agentId)
        {
            object[] factories;
            if (_services.TryGetValue(service, out factories))
            {
                foreach (object factory in factories)
                {
                    foreach (MethodInfo method in factory.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
                    {
                        AgentIdAttribute id = (AgentIdAttribute)Attribute.GetCustomAttribute(method, typeof(AgentIdAttribute));
                        if (id != null && id.Id == agentId)
                        {
                            return (IAgent)method.Invoke(method.IsStatic ? null : factory, null);
                        }
                    }
                }
            }
            throw new DataException("Agent " + service + ":" + agentId + " is not registered.");
        }
    }

    public class EntityService
    {
        private readonly DataConnection _connection;

        public EntityService(DataConnection connection)
        {
            _connection = connection;
        }

        public static DataConnection GetDefaultConnection(WorkingSet workingSet)
        {
            return workingSet.DefaultConnection;
        }

        /// <summary>
        /// Runs the agent "Service:AgentId" on a new working set holding the parameters, and
        /// returns the named values it leaves there.
        /// </summary>
        public Hashtable ExecuteAndReturn(string serviceCommand, Hashtable parameters, string[] names)
        {
            string[] parts = serviceCommand.Split(':');
            WorkingSet run = new WorkingSet(_connection);
            foreach (DictionaryEntry parameter in parameters)
            {
                run.SetValue((string)parameter.Key, parameter.Value);
            }
            _connection.FindAgent(parts[0], parts[1]).Activate(run);
            Hashtable result = new Hashtable();
            foreach (string name in names)
            {
                if (run.Contains(name))
                {
                    result.Add(name, run.GetValue(name));
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Runs its command and puts the table into the working set's data set (or, with no data set
    /// name, straight into the working set).
    /// </summary>
    public class GetDataAgent : Agent
    {
        public string CommandGroup { get; set; }
        public string Command { get; set; }
        public string TableName { get; set; }
        public string DataSetName { get; set; }

        protected override void OnActivate()
        {
            DataTable table = ((DataTable)workingSet.DefaultConnection.Execute(Command, workingSet.Parameters)).Copy();
            table.TableName = TableName;
            if (string.IsNullOrEmpty(DataSetName))
            {
                workingSet.SetValue(TableName, table);
                return;
            }
            DataSet data = workingSet.GetValue(DataSetName) as DataSet;
            if (data == null)
            {
                data = new DataSet(DataSetName);
                workingSet.SetValue(DataSetName, data);
            }
            if (data.Tables.Contains(TableName))
            {
                data.Tables.Remove(TableName);
            }
            data.Tables.Add(table);
        }
    }

    /// <summary>
    /// Hands the working set's table to its command.
    /// </summary>
    public class UpdateDataAgent : Agent
    {
        public string Command { get; set; }
        public string TableName { get; set; }
        public string DataSetName { get; set; }

        protected override void OnActivate()
        {
            Hashtable parameters = workingSet.Parameters;
            parameters[TableName] = ((DataSet)workingSet.GetValue(DataSetName)).Tables[TableName];
            workingSet.DefaultConnection.Execute(Command, parameters);
        }
    }

    /// <summary>
    /// Runs its command and puts the value it returns into the working set.
    /// </summary>
    public class GetScalarDataAgent : Agent
    {
        public string Command { get; set; }
        public string ReturnName { get; set; }

        protected override void OnActivate()
        {
            workingSet.SetValue(ReturnName, workingSet.DefaultConnection.Execute(Command, workingSet.Parameters));
        }
    }
}

namespace Sage.Business.Shared.GovernmentFields
{
    public class GovernmentFieldValidation
    {
        public string ErrorInfo { get; private set; }

        /// <summary>
        /// Nine digits whose weighted sum (3, 7, 1 repeated) is a multiple of ten.
        /// </summary>
        public bool IsValidBankRoutingNumber(long routingNumber)
        {
            string digits = routingNumber.ToString("D9", CultureInfo.InvariantCulture);
            int[] weights = { 3, 7, 1 };
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                sum += (digits[i] - '0') * weights[i % 3];
            }
            bool valid = routingNumber > 0 && digits.Length == 9 && sum % 10 == 0;
            ErrorInfo = valid ? "" : "The bank routing number " + digits + " is not valid.";
            return valid;
        }
    }
}
