using CYRIVEL.DataAccess.UniqueMint.Contracts;
using Xunit;

namespace Tests.Contracts
{
    /// <summary>
    /// Readers build elements with IntermediateObjectBuilder; the finished IntermediateObject takes
    /// the builder's property bag as given, so both must sort it the same way (name, then
    /// namespace) or the binary-search lookups miss.
    /// </summary>
    public class IntermediateObjectBuilderTests
    {
        [Fact]
        public void PropertiesAddedInAnyOrderAreFoundInBuilderAndObject()
        {
            var builder = new IntermediateObjectBuilder((Identifier)"{E}");
            builder.AddOrUpdateProperty("Name", "Abc", "n");
            builder.AddOrUpdateProperty("Alias", "Zed", "a");
            builder.AddOrUpdateProperty("Name", "Zed", "z");
            builder.AddOrUpdateProperty("Alias", "Zed", "b");

            Assert.Equal("n", builder.GetPropertyValue("Name", "Abc"));
            var element = builder.ToIntermediateObject();
            Assert.Equal("b", element.GetPropertyValue("Alias", "Zed"));
            Assert.Equal("n", element.GetPropertyValue("Name", "Abc"));
            Assert.Equal("z", element.AddOrUpdateProperty("Kind", "Abc", "k").GetPropertyValue("Name", "Zed"));
            Assert.Null(element.GetPropertyValue("Name", "Other"));
        }
    }
}
