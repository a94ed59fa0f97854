using System.Collections.Generic;
using Opus.Control.Domain.Implementation;
using Xunit;

namespace Tests
{
    public class ControlTests
    {
        [Fact]
        public void TakenKeyAdvancesToTheNextFreeNumberUnderItsPrefix()
        {
            var usadas = new HashSet<string> { "OB000041", "OB000042" };

            Assert.Equal("OB000043", GeneradorClaveConsecutivaService.GenerarClaveConsecutiva("OB000041", usadas.Contains));
            Assert.Equal("OB9", GeneradorClaveConsecutivaService.GenerarClaveConsecutiva("OB9", usadas.Contains));
        }
    }
}
