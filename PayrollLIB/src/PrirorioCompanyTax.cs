/*
 * A company tax entity keeps each field in Shell under a named property and exposes it through the
 * federal, local and state tax interfaces. Jurisdiction and tax type are stored as integer IDs and
 * resolved on every read through PayrollInstance lookups. Experience rates are its one added child
 * collection: created on first use and reported to the base through GetChildViews and
 * GetChildTypes.
 */
using System;
using System.Collections.Generic;
using Prirorio.Office.SmallBusinessAccounting;
using Microsoft.BusinessSolutions.SmallBusinessAccounting;



namespace Prirorio.Sdk
{
	[SqlAttribute]
	[EntityAttribute(GenerateCreate = true,
					 GenerateUpdate = true,
					 GenerateDelete = true,
					 GenerateRetrieve = true,
					 CreatePostSaveSproc = true)]
	public class PrirorioCompanyTax : PrirorioBaseChildEntity,
											  IPrirorioCompanyFederalTax,
											  IPrirorioCompanyLocalTax,
											  IPrirorioCompanyStateTax
	{
		internal PrirorioCompanyTax(IPrirorioBaseChildView childView)
			: base(childView)
		{
		}

		internal PrirorioCompanyTax() { }

		public int CompanyTaxID
		{
			// The ID comes from the shell's ExternalChildEntityID property, not from a field of
			// its own.
			get { return (int)Shell.GetPropertyValue("ExternalChildEntityID", typeof(int)); }
		}

		[FieldAttribute]
		public IPrirorioJurisdiction Jurisdiction
		{
			get
			{
				int id = (int)Shell.GetPropertyValue("JurisdictionID", typeof(int));
				return PayrollInstance.Jurisdictions.GetJurisdiction(id);
			}
			set
			{
				// A null jurisdiction is stored as DBNull; otherwise only its primary key is
				// stored.
				Shell.SetPropertyValue("JurisdictionID", value == null ? (object)DBNull.Value : value.PrimaryKey());
			}
		}

		[FieldAttribute]
		public IPrirorioTaxType TaxType
		{
			get
			{
				int id = (int)Shell.GetPropertyValue("TaxTypeID", typeof(int));
				return PayrollInstance.TaxTypes.GetTaxType(id);
			}
			internal set
			{
				// As with Jurisdiction, null becomes DBNull and any other tax type is stored by
				// primary key.
				Shell.SetPropertyValue("TaxTypeID", value == null ? (object)DBNull.Value : value.PrimaryKey());
			}
		}

		[FieldAttribute]
		public PrirorioTaxDepositFrequency DepositFrequency
		{
			get { return (PrirorioTaxDepositFrequency)Shell.GetPropertyValue("DepositFrequency", typeof(PrirorioTaxDepositFrequency)); }
			internal set
			{
				Shell.SetPropertyValue("DepositFrequency", value);
			}
		}

		[FieldAttribute(Length = 30, IsNotNull = false)]
		public string IdentificationNumber
		{
			get
			{
				// Read as object so that DBNull or any other non-string value yields null instead
				// of failing a cast.
				object value = Shell.GetPropertyValue("IdentificationNumber", typeof(object));
				if (value is string)
				{
					return (string)value;
				}

				return null;
			}
			internal set
			{
				if (value == null)
				{
					Shell.SetPropertyValue("IdentificationNumber", System.DBNull.Value);
					return;
				}

				Shell.SetPropertyValue("IdentificationNumber", value);
			}
		}

		[FieldAttribute(Length = 2, IsNotNull = false)]
		public string IdentificationNumberCheckDigit
		{
			get
			{
				object value = Shell.GetPropertyValue("IdentificationNumberCheckDigit", typeof(object));
				if (value is string)
				{
					return (string)value;
				}

				return null;
			}
			set
			{
				// Unlike IdentificationNumber, this setter passes a null value to Shell unchanged.
				Shell.SetPropertyValue("IdentificationNumberCheckDigit", value);
			}
		}

		public new IPrirorioCompany Company
		{
			get
			{
				// This throws InvalidCastException if the owning entity is not an
				// IPrirorioCompany.
				return (IPrirorioCompany)ChildView.OwnerEntity;
			}
		}

		public override IList<IExternalChildViewV2> GetChildViews()
		{
			IList<IExternalChildViewV2> childViews = base.GetChildViews();
			// Reading ExperienceRates here creates the view if needed, so the returned list always
			// ends with it after the base's views.
			childViews.Add(ExperienceRates);
			return childViews;
		}

		public override IList<Type> GetChildTypes()
		{
			IList<Type> childTypes = base.GetChildTypes();
			// Kept in step with GetChildViews so the experience rate view has a matching child
			// type.
			childTypes.Add(typeof(PrirorioExperienceRate));
			return childTypes;
		}

		public new IPrirorioExperienceRateView ExperienceRates
		{
			get
			{
				// Created once and cached in _rates, so every later read returns the same view
				// instance.
				if (_rates == null)
				{
					_rates = (IPrirorioExperienceRateView)Shell.CreateChildView(typeof(PrirorioExperienceRateView));
				}

				return _rates;
			}
		}

		private IPrirorioExperienceRateView _rates;
	}
}
