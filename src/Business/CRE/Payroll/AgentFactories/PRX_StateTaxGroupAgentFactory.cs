/*
 * Returns a single data agent that runs the PRStateTaxGroup command from the CRE_PR_DbCommands
 * group and names its result with the state tax group table name from PRServiceConstants.
 */
using Sage.Business.CRE.Payroll.Agents;
using Sage.AOF;
using Sage.CRE.Payroll.Public;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Summary description for PRStateTaxGroupAgentFactory.
    /// </summary>
    public class PRX_StateTaxGroupAgentFactory : PRBaseAgentFactory
    {
        #region StateTaxGroup
        [AgentId("GetPRStateTaxGroupList")]
        public IAgent PRStateTaxGroup_GetListCommand()
        {
            return NewGetDataAgent(PRDatabaseConstants.PRCommandGroup, "PRStateTaxGroup",
                                   PRServiceConstants.PRStateTaxGroupTableName, "");
        }
        #endregion
    }
}
