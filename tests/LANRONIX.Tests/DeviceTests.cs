using System.Linq;
using System.Text;
using LANRONIX.Device;
using LANRONIX.Device.Swr2;
using Xunit;

namespace LANRONIX.Tests
{
	public class DeviceTests
	{
		private static readonly GipRanges Ranges = new GipRanges { FrequencyNominal = 50.0f, FrequencyRangeMax = 51.5f, FrequencyRangeMin = 47.5f, TripTimeMin = 0.05f, VoltageLnNominal = 230, VoltageLnRangeMax = 300, VoltageLnRangeMin = 0 };

		[Fact]
		public void GipParameterRulesFollowTheRanges()
		{
			var limitAndTime = Assert.IsType<GipParameterLimitAndTime>(GipParameter.FromRaw(new GipRawParameter { Target = GipTarget.FrequencyMax, Data1 = 51.5f, Data2 = 0.2f }, Ranges));
			Assert.True(string.IsNullOrEmpty(limitAndTime.Error));
			limitAndTime.Limit = 50.0f;
			Assert.False(string.IsNullOrEmpty(limitAndTime[nameof(limitAndTime.Limit)]));
			limitAndTime.Limit = 50.5f;
			limitAndTime.Time = 0.04f;
			Assert.True(string.IsNullOrEmpty(limitAndTime[nameof(limitAndTime.Limit)]));
			Assert.False(string.IsNullOrEmpty(limitAndTime[nameof(limitAndTime.Time)]));
			Assert.Equal(new GipRawParameter { Target = GipTarget.FrequencyMax, Data1 = 50.5f, Data2 = 0.04f }, (GipRawParameter) limitAndTime);

			var limit = Assert.IsType<GipParameterLimit>(GipParameter.FromRaw(new GipRawParameter { Target = GipTarget.PreVoltageLnMinAlt, Data1 = 215 }, Ranges));
			Assert.Equal(215f, limit.Limit);
			Assert.Equal("V", limit.Unit);
			var time = Assert.IsType<GipParameterTime>(GipParameter.FromRaw(new GipRawParameter { Target = GipTarget.PreWaitTimeGridFailure, Data1 = 300 }, Ranges));
			Assert.Equal(300f, time.Time);
			Assert.IsType<GipParameter>(GipParameter.FromRaw(new GipRawParameter { Target = GipTarget.Rocof }, Ranges));
		}

		[Fact]
		public void TargetCountsMapTheAltTargets()
		{
			var counts = new GipTargetCounts { VoltageLnMax = 4, PreVoltageLnMinSecond = 1, PreWaitTime = 2 };
			Assert.Equal(4, counts.GetCount(GipTarget.VoltageLnMax));
			Assert.Equal(1, counts.GetCount(GipTarget.PreVoltageLnMinAlt));
			Assert.Equal(0, counts.GetCount(GipTarget.PreVoltageLnMin));
			Assert.Equal(2, counts.GetCount(GipTarget.PreWaitTime));
		}

		[Fact]
		public void SerialNoAndArticleNoTexts()
		{
			Assert.Equal("90342JFE1000B", new SerialNoNew(Encoding.ASCII.GetBytes("90342JFE1000B\0\0")).ToString());
			Assert.Throws<InvalidSerialNoException>(() => new SerialNoNew(Encoding.ASCII.GetBytes("903/42\0")));
			Assert.Equal("10007266", Const.GetArticleNoText(268464742));
			Assert.Equal(0.4359, Const.ConvertMaxDeltaCosPhiToMaxRelativeReactivePower(0.1), 4);
		}

		[Fact]
		public void EvuConfigurationBlankAndDefault()
		{
			Mmi.EvuConfiguration blank = Mmi.EvuConfiguration.GetBlank();
			Assert.True(blank.IsBlank);
			Assert.Equal(1.0, ((Mmi.EvuCommandPowerReduction) blank[15].Command1).P);

			Mmi.EvuConfiguration standard = Mmi.EvuConfiguration.GetDefault();
			Assert.False(standard.IsBlank);
			Assert.Equal(new[] { 1.0, 0.6, 0.3, 0.0 }, new[] { 8, 4, 2, 1 }.Select(i => ((Mmi.EvuCommandPowerReduction) standard[i].Command1).P));
			Assert.IsType<Mmi.EvuCommandNone>(standard[0].Command2);
		}
	}
}
