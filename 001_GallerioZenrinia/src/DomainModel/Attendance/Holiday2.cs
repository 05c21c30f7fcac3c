/*
 * Describes a holiday that is global, company-wide or limited to an employee category. A holiday
 * falls on a fixed date, recurs yearly on its month and day, or is mobile: computed by
 * UtilDateCalculator from MobileHoliday plus a day offset. ComputeDateInYear resolves the actual
 * date, and UpdateDatePerRecurrenceOption reshapes the stored date to match the chosen option.
 * FilterPerCompanyAndEmployeeCategory merges category, company and global holidays, removes
 * duplicates by a key built from date, mobile type and offset, and keeps the first one found for
 * each key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
	public class Holiday2 : BaseEntity
	{
		public Holiday2()
		{
			Description = string.Empty;

			HolidayDate = UtilDateTime.ZeroDateTime;
		}

		public long IdCompaniesGroup { get; set; }

		public virtual CompaniesGroup2 CompaniesGroup { get; set; }

		public long IdCompany { get; set; }

		public virtual Company2 Company { get; set; }

		public long? IdEmployeeCategory { get; set; }

		public virtual EmployeeCategory2 EmployeeCategory { get; set; }

		public string Description { get; set; }

		public DateTime HolidayDate { get; set; }

		public bool IsRecurrent { get; set; }

		public bool IsWorkedHoliday { get; set; }

		public MobileHolidayType MobileHoliday { get; set; }

		public int MobileHolidayOffset { get; set; }

		public bool ComputeAsWeekDay { get; set; }

		/// <summary>
		/// The value is recomputed against today's year on every read and is left out of
		/// data-contract serialization.
		/// </summary>
		[IgnoreDataMember]
		public DateTime ComputedDateCurrentYear => this.ComputeDateInYear(UtilDateTime.Today.Year);

		/// <summary>
		/// A mobile type takes priority over IsRecurrent. For example, offset 1 gives the day after
		/// the computed holiday. A holiday that is neither mobile nor recurrent returns its stored
		/// date whatever year is asked for.
		/// </summary>
		public DateTime ComputeDateInYear(int year)
		{
			if (this.MobileHoliday != MobileHolidayType.None)
			{
				var date = UtilDateCalculator.CalculateHoliday(this.MobileHoliday, year);
				date = date.AddDays(this.MobileHolidayOffset);

				return date;
			}

			if (IsRecurrent)
			{
				// In years that are not leap years, a recurring 29 February falls on 28 February.
				return new DateTime(year, this.HolidayDate.Month, Math.Min(this.HolidayDate.Day, DateTime.DaysInMonth(year, this.HolidayDate.Month)));
			}

			return HolidayDate;
		}

		public override string ToString()
		{
			return $"'{Description}' ({HolidayDate:yyyy-MM-dd})";
		}

		public override string GetEntityDescription()
		{
			return Description;
		}

		/// <summary>
		/// The key combines the short date text (culture-dependent), the mobile type as a number
		/// and the offset. Mobile holidays store the zero date, so their keys differ only by type
		/// and offset.
		/// </summary>
		private string GetHolidayKey()
		{
			return $"{HolidayDate.ToShortDateString()}_{((int)this.MobileHoliday).ToString()}_{this.MobileHolidayOffset}";
		}

		/// <summary>
		/// Recurrent fixed holidays are moved to year 2000, which is a leap year, so a 29 February
		/// date can still be built. Mobile holidays get the zero date because their date is
		/// computed. Non-recurrent fixed holidays are left unchanged.
		/// </summary>
		public void UpdateDatePerRecurrenceOption()
		{
			if (this.IsRecurrent && this.MobileHoliday == MobileHolidayType.None)
			{
				this.HolidayDate = new DateTime(2000, this.HolidayDate.Month, this.HolidayDate.Day);
			}
			else if (this.MobileHoliday != MobileHolidayType.None)
			{
				this.HolidayDate = UtilDateTime.ZeroDateTime;
			}
		}

		/// <summary>
		/// Devuelve la lista completa de festivos para una empresa/categoría de empleado.
		/// Se incluyen los festivos definidos directamente sobre la empresa/categoria
		/// así como los festivos asignados a categorias de empleado padres de la categoría indicada
		/// y festivos generales (sin empresa ni categoria de empleado)
		/// </summary>
		public static List<Holiday2> FilterPerCompanyAndEmployeeCategory(IEnumerable<Holiday2> holidays, long idCompany, long idEmployeeCategory, IEnumerable<EmployeeCategory2> employeeCategories)
		{
			// Category holidays are added first, then company holidays that have no category, then
			// global ones. Because only a key's first holiday is kept, a more specific entry hides
			// a less specific one with the same key. Category holidays are matched on category id
			// alone, not on company.
			var holidaysToInclude = FilterPerEmployeeCategory(holidays, idEmployeeCategory, employeeCategories);

			var holidaysInCompany = holidays.Where(o => o.IdCompany == idCompany && o.IdEmployeeCategory == null);
			foreach (var holidayInCompany in holidaysInCompany)
			{
				var key = holidayInCompany.GetHolidayKey();
				if (!holidaysToInclude.ContainsKey(key))
				{
					holidaysToInclude.Add(key, holidayInCompany);
				}
			}

			// Global means IdCompany is 0 and no employee category is assigned.
			var holidaysGlobals = holidays.Where(o => o.IdCompany == 0 && o.IdEmployeeCategory == null);
			foreach (var holidayGlobal in holidaysGlobals)
			{
				var key = holidayGlobal.GetHolidayKey();
				if (!holidaysToInclude.ContainsKey(key))
				{
					holidaysToInclude.Add(key, holidayGlobal);
				}
			}

			return holidaysToInclude.Values.ToList();
		}

		/// <summary>
		/// Devuelve la lista completa de festivos para una categoría de empleado y sus categorías padre
		/// </summary>
		private static Dictionary<string, Holiday2> FilterPerEmployeeCategory(IEnumerable<Holiday2> holidays, long idEmployeeCategory, IEnumerable<EmployeeCategory2> employeeCategories)
		{
			var returnHolidays = new Dictionary<string, Holiday2>();

			// A category id of 0 yields no category holidays, so only company and global holidays
			// remain.
			if (idEmployeeCategory == 0)
			{
				return returnHolidays;
			}

			// Holidays are added in the order the categories come back; for each key, the first
			// category's holiday is kept.
			var categoryAndParents = EmployeeCategory2.GetCategoryWithParents(employeeCategories, idEmployeeCategory);
			var idCategories = categoryAndParents.Select(o => o.Id).ToArray();
			for (int i = 0; i < idCategories.Length; i++)
			{
				// The id is copied to a local so the lambda uses this iteration's value.
				var fIdCategory = idCategories[i];

				var holidaysInEmployeeCategory = holidays.Where(o => o.IdEmployeeCategory == fIdCategory);
				foreach (var holidayInCompanyAndEmployeeCategory in holidaysInEmployeeCategory)
				{
					var holidayKey = holidayInCompanyAndEmployeeCategory.GetHolidayKey();
					if (!returnHolidays.ContainsKey(holidayKey))
					{
						returnHolidays.Add(holidayKey, holidayInCompanyAndEmployeeCategory);
					}
				}
			}

			return returnHolidays;
		}
	}
}
