/*
 * Checks product data: the scopes carried by credentials built through the identity object
 * factory, and one release's entry in the product history lookup.
 */
using System;
using Xunit;

namespace IdentityIntegration.Tests
{
    public class ProductDataTests
    {
        [Fact]
        public void CredentialsCarryEveryScope()
        {
            var scopes = new IdentityObjectFactory(new ServerEnvironmentManager()).CreateProductData().Credentials.Scopes;

            Assert.Equal(17, scopes.Count);
            Assert.Contains("offline_access", scopes);
        }

        [Fact]
        public void AReleaseMapsToItsProductVersion()
        {
            // Version equality compares all four parts, so the expected value needs its explicit
            // trailing zeros to match.
            Assert.Equal(new Version("22.4.0.0"), IdentityProductHistory.ProductHistory[new Version("20.0.3")]);
        }
    }
}
