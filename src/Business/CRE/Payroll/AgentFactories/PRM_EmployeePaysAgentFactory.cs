using Sage.AOF;

namespace Sage.Business.CRE.Payroll.AgentFactories
{
    /// <summary>
    /// Commands for employee pays.
    /// </summary>
    public class PRM_EmployeePaysAgentFactory : PRBaseAgentFactory
    {
        /// <summary>
        /// The pay ID's PRPayIDs row (PTYPE, PCALC) for @payID, which the pays management agent
        /// looks up.
        /// </summary>
        [AgentId("PRPay_GetCommand")]
        public IAgent PRPay_GetCommand()
        {
            return NewGetDataAgent("PRPayIDs", "PRPayIDs");
        }
    }
}
