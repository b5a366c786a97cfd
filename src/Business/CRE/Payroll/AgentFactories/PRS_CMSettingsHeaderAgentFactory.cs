/*
 * Provides get and update commands for the PRCMSettings table in the PRData set, checked against
 * the PRS_SYSTEM_CM_SETTINGS metadata. The get command loads the table and then attaches an event
 * validator that checks edits as they happen. The update command puts a table validator ahead of
 * the write.
 */
using Sage.AOF;
using Sage.Business.CRE.Payroll.Agents;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Summary description for PRS_CMSettingsHeaderAgentFactory.
    /// </summary>
    public class PRS_CMSettingsHeaderAgentFactory : PRBaseAgentFactory
    {
        #region CM Settings

        [AgentId("GetPRCMSettings")]
        public IAgent PRCMSettings_GetCommand()
        {
            CompositeAgent compAgent = NewComposite("GetPRCMSettings");

            compAgent.AddAgent(NewGetDataAgent("PRCMSettings", "PRCMSettings"));
            compAgent.AddAgent(CMSettingsEventValidatorAgent());
            return compAgent;
        }

        [AgentId("UpdatePRCMSettings")]
        public IAgent PRCMSettings_UpdateCommand()
        {
            CompositeAgent ca = NewComposite("UpdatePRCMSettings");
            // The validator is added before the update agent so settings are checked before they
            // are written.
            ca.AddAgent(CMSettingsUpdateValidatorAgent());
            ca.AddAgent(NewUpdateDataAgent("PRCMSettings", "PRCMSettings"));
            return ca;
        }

        private IAgent CMSettingsEventValidatorAgent()
        {
            return new MetaDataTableEventValidatorAgent("PRS_SYSTEM_CM_SETTINGS", "PRData", "PRCMSettings");
        }

        private IAgent CMSettingsUpdateValidatorAgent()
        {
            return new MetaDataTableValidatorAgent("PRS_SYSTEM_CM_SETTINGS", "PRData", "PRCMSettings");
        }
        #endregion
    }
}
