using System.Linq;
using LANRONIX.Device.Swr2;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;
using Xunit;

namespace LANRONIX.Tests
{
	public class WizardTests
	{
		[Fact]
		public void ConnectionReadsTheDemoDevice()
		{
			Demo.Run((container, wizard) =>
				{
					Demo.ToTask(wizard, true);
					Assert.IsType<ReadTaskStep>(wizard.CurrentStep);
					Assert.Equal(29, wizard.Data.ConfigurationPresetId);
					Assert.Equal("90342JFE1000B", wizard.Data.SerialNo.ToString());
					Assert.Equal(16, wizard.Data.GipParameters.Count);
					Assert.Contains(wizard.Data.GipParameters, p => p.Target == GipTarget.VoltageLnMax);
				});
		}
	}
}
