using Sage.AOF;
using Sage.Data.AOF;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Base of the payroll agent factories: the composite and data agents they are built from.
    /// </summary>
    public abstract class PRBaseAgentFactory
    {
        /// <summary>
        /// The data set that the payroll validators read.
        /// </summary>
        protected const string PRDataSetName = "PRData";

        protected static CompositeAgent NewComposite(string name)
        {
            CompositeAgent ca = new CompositeAgent();
            ca.InstanceName = name;
            return ca;
        }

        protected static IAgent NewGetDataAgent(string command, string table)
        {
            return NewGetDataAgent(null, command, table, PRDataSetName);
        }

        /// <summary>
        /// An empty data set name puts the table straight into the working set.
        /// </summary>
        protected static IAgent NewGetDataAgent(string commandGroup, string command, string table, string dataSetName)
        {
            GetDataAgent agent = new GetDataAgent();
            agent.CommandGroup = commandGroup;
            agent.Command = command;
            agent.TableName = table;
            agent.DataSetName = dataSetName;
            return agent;
        }

        protected static IAgent NewUpdateDataAgent(string command, string table)
        {
            UpdateDataAgent agent = new UpdateDataAgent();
            agent.Command = command;
            agent.TableName = table;
            agent.DataSetName = PRDataSetName;
            return agent;
        }

        protected static IAgent NewGetScalarDataAgent(string command, string returnName)
        {
            GetScalarDataAgent agent = new GetScalarDataAgent();
            agent.Command = command;
            agent.ReturnName = returnName;
            return agent;
        }
    }
}
