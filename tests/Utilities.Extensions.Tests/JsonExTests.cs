/*
 * Turns a data-contract object into JSON with ToJson and back with JsonEx.FromJson, then checks
 * that both property values survive.
 */
using System.Runtime.Serialization;
using Xunit;

namespace Utilities.Extensions.Tests
{
    public class JsonExTests
    {
        [DataContract]
        public class Person
        {
            [DataMember]
            public string Name { get; set; }

            [DataMember]
            public int Age { get; set; }
        }

        [Fact]
        public void ObjectGoesToJsonAndBack()
        {
            var json = new Person { Name = "Ada", Age = 36 }.ToJson();

            var back = JsonEx.FromJson<Person>(json);

            // Compact output is expected, with no space around the colon.
            Assert.Contains("\"Name\":\"Ada\"", json);
            Assert.Equal("Ada", back.Name);
            Assert.Equal(36, back.Age);
        }
    }
}
