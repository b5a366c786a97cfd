/*
 * Reads whole record lists from the payroll master repositories and filters, groups or keys them
 * in memory, and turns the controls header into a current payroll year. Every call reads the full
 * file again through GetAll, so each repository's session must already be open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sage.CRE300.AccountingCore.Entities;
using Sage.CRE300.AcctgInfrastructure.Repositories;

namespace Sage.CRE300.AcctgInfrastructure.Services
{
    public class PREmpAllocatedHoursService
    {
        private readonly PREmpAllocatedHoursRepository _repository;

        public PREmpAllocatedHoursService(PREmpAllocatedHoursRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// The payroll years that have allocations, in order.
        /// </summary>
        public IList<int> GetPayrollYears()
        {
            // Duplicates collapse and the years are sorted ascending; for example, years 5, 3, 5
            // give [3, 5], and an empty file gives an empty list.
            return _repository.GetAll().Select(h => (int)h.Key.PayrollYear).Distinct().OrderBy(y => y).ToList();
        }

        public IList<PREmpAllocatedHours> GetAllocatedHours(int payrollYear)
        {
            return _repository.GetAll().Where(h => h.Key.PayrollYear == payrollYear).ToList();
        }
    }

    public class PREmployeeService
    {
        private readonly PREmployeeRepository _repository;

        public PREmployeeService(PREmployeeRepository repository)
        {
            _repository = repository;
        }

        public IDictionary<string, PREmployee> GetEmployees()
        {
            // ToDictionary throws ArgumentException if two employee records share an ID.
            return _repository.GetAll().ToDictionary(e => e.EmployeeId);
        }
    }

    public class PREmpDependentsService
    {
        private readonly PREmpDependentsRepository _repository;

        public PREmpDependentsService(PREmpDependentsRepository repository)
        {
            _repository = repository;
        }

        public IList<PREmpDependent> GetDependents(string employee, int payrollYear)
        {
            // Employee IDs are compared with case-sensitive ordinal string equality.
            return _repository.GetAll().Where(d => d.Employee == employee && d.PayrollYear == payrollYear).ToList();
        }
    }

    public class PRMasterSettingsService
    {
        private readonly PRMasterSettingsRepository _repository;

        public PRMasterSettingsService(PRMasterSettingsRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// The year of the payroll controls' current year end, or this calendar year when the file
        /// has none.
        /// </summary>
        public int GetCurrentPayrollYear()
        {
            PRMasterSettings settings = _repository.GetSettings();
            // DateTime.Now is local time, so the fallback year follows the machine's clock and
            // time zone.
            return settings == null ? DateTime.Now.Year : settings.CurrentYearEnd.Year;
        }
    }
}
