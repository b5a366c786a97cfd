/*
 * Serves the PRJCEntrySettings table in the PRData set through a get command and an update
 * command, both checked against the PRS_SYSTEM_JC_ENTRY_SETTINGS metadata. Loading attaches an
 * event validator after the data agent so edits are checked as they are made. Saving runs a table
 * validator before the update agent.
 */
using Sage.AOF;
using Sage.Business.CRE.Payroll.Agents;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Summary description for PRS_JCEntrySettingsHeaderAgentFactory.
    /// </summary>
    public class PRS_JCEntrySettingsHeaderAgentFactory : PRBaseAgentFactory
    {
        #region JC Settings

        [AgentId("GetPRJCEntrySettings")]
        public IAgent PRJCEntrySettings_GetCommand()
        {
            CompositeAgent compAgent = NewComposite("GetPRJCEntrySettings");

            compAgent.AddAgent(NewGetDataAgent("PRJCEntrySettings", "PRJCEntrySettings"));
            compAgent.AddAgent(JCEntrySettingsEventValidatorAgent());
            return compAgent;
        }

        [AgentId("UpdatePRJCEntrySettings")]
        public IAgent PRJCEntrySettings_UpdateCommand()
        {
            CompositeAgent ca = NewComposite("UpdatePRJCEntrySettings");
            ca.AddAgent(JCEntrySettingsUpdateValidatorAgent());
            ca.AddAgent(NewUpdateDataAgent("PRJCEntrySettings", "PRJCEntrySettings"));
            return ca;
        }

        private IAgent JCEntrySettingsEventValidatorAgent()
        {
            // The metadata ID, dataset and table names here must match those of the update
            // validator and the data agents, or the checks would apply to a different table.
            return new MetaDataTableEventValidatorAgent("PRS_SYSTEM_JC_ENTRY_SETTINGS", "PRData", "PRJCEntrySettings"); 
        }

        private IAgent JCEntrySettingsUpdateValidatorAgent()
        {
            return new MetaDataTableValidatorAgent("PRS_SYSTEM_JC_ENTRY_SETTINGS", "PRData", "PRJCEntrySettings");
        }
        #endregion

    }
}
