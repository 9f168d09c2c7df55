using System;
using ControlLibrary.MVVM;
using Xunit;

namespace ControlLibrary.Tests
{
    public class PropertyChangedDebugBaseTests
    {
        class Person : PropertyChangedDebugBase
        {
            public string Name { get; set; }
        }

        class StrictPerson : Person
        {
            /// <summary>
            /// Opts in to throwing; Person keeps the base default.
            /// </summary>
            protected override bool ThrowOnInvalidPropertyName { get { return true; } }
        }

        [Fact]
        public void UnknownNameThrowsOnlyWhereTheSubclassAsks()
        {
            var strict = new StrictPerson();
            strict.VerifyPropertyName("Name", strict);
            // Assert.Throws needs exactly Exception, not a subclass.
            var e = Assert.Throws<Exception>(() => strict.VerifyPropertyName("Age", strict));
            Assert.Contains("Age", e.Message);

            var lenient = new Person();
            // Passes only if nothing is thrown for the unknown name.
            lenient.VerifyPropertyName("Age", lenient);
        }
    }
}
