/*
 * Checks three behaviours of the cloud resource models: Authorization.Clone copies the pricelist
 * list and its items but shares other references, ParameterValue's bool view works only for Bit
 * values, and a company's address fields switch from billing to shipping once a shipping street is
 * set.
 */
using System;
using System.Collections.Generic;
using TorvaTor.Cloud.API.ResourceModels.Authorizations;
using TorvaTor.Cloud.API.ResourceModels.Companies;
using TorvaTor.Cloud.API.ResourceModels.Parameters;
using Xunit;

namespace Elvero.Tests
{
    public class ResourceModelsTests
    {
        [Fact]
        public void AuthorizationCloneCopiesPricelistsButSharesTheRest()
        {
            var original = new Authorization { Id = 7, Company = new Company() };
            original.Pricelists.Add(new AuthorizationPricelist { PricelistId = 3 });

            var clone = (Authorization)original.Clone();
            // Changing the cloned item and adding another must leave the original with one entry
            // still at 3; a shared list or shared items would fail the checks below.
            clone.Pricelists[0].PricelistId = 4;
            clone.Pricelists.Add(new AuthorizationPricelist());

            Assert.Equal(7, clone.Id);
            Assert.Same(original.Company, clone.Company);
            Assert.Single(original.Pricelists);
            Assert.Equal(3, original.Pricelists[0].PricelistId);
        }

        [Fact]
        public void ValueAsBoolOnlyForBitValues()
        {
            var bit = new ParameterValue { Type = ParameterValueType.Bit };
            bit.ValueAsBool = true;
            Assert.Equal("True", bit.Value);
            Assert.True(bit.ValueAsBool);
            // A Bit value whose text does not parse as a bool reads as false, with no exception.
            bit.Value = "not a bool";
            Assert.False(bit.ValueAsBool);

            var other = new ParameterValue { Type = ParameterValueType.String, Value = "True" };
            Assert.Throws<InvalidOperationException>(() => other.ValueAsBool);
        }

        [Fact]
        public void CompanyAddressIsShippingOnlyWhenAShippingStreetIsGiven()
        {
            // Shipping city and country are given but no shipping street, so all three fields come
            // from billing.
            var company = new CompanyFromDraleto
            {
                ShippingCity = "Ship city", ShippingCountry = "IT",
                BillingAddress = "Bill street", BillingCity = "Bill city", BillingCountry = "DE"
            };
            Assert.Equal("Bill street", company.Address);
            Assert.Equal("Bill city", company.City);
            Assert.Equal("DE", company.Country);

            company.ShippingAddress = "Ship street";
            Assert.Equal("Ship street", company.Address);
            Assert.Equal("Ship city", company.City);
            Assert.Equal("IT", company.Country);
        }
    }
}
