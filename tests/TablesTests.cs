/*
 * Loads the shipped CSV tables through ConfigManager and checks that rows parse and link to each
 * other. It then feeds hand-written CSV to exercise the parsing rules and the language conversion
 * hook. Tests that replace table data restore the shipped tables in finally blocks with Reset
 * followed by Initialize, so later tests see the real data again.
 */
using System;
using System.Linq;
using Common;
using Xunit;

public class TablesTests
{
	[Fact]
	public void ShippedTablesLoadAndLink()
	{
		// Reset then Initialize gives a clean load whatever earlier tests changed.
		ConfigManager.Reset();
		ConfigManager.Initialize();

		MotorcycleTemplate motor = MotorcycleTemplate.Tem("motor2");
		Assert.Equal("Thunder Bike", motor.name.text);
		Assert.Equal("Rare", motor.quality.description.text);
		Assert.Equal(new[] { "motor2_1", "motor2_2", "motor2_3" }, motor.attributeList.Select(a => a.key));
		// The default attribute is the level-1 row of the attribute table, the same object.
		Assert.Same(MotorcycleAttributeTemplate.Tem("motor2", 1), motor.attribute);
		Assert.True(MotorcycleTemplate.Dic().Count >= 2 && WeaponTemplate.Dic().Count >= 2);
		Assert.All(WeaponTemplate.Lis(), w => Assert.NotNull(w.sound.ClipPath));
		Assert.Equal(3, WeaponTemplate.Tem("weapon1").attributeList.Count);

		// Every level type has at least one level with AI entries and a resource path.
		foreach (LevelType type in Enum.GetValues(typeof(LevelType)))
		{
			Assert.Contains(LevelTemplate.Lis(), l => l.type == type && l.aiList.Count > 0 && l.resPath != null);
		}
		// Boss race levels come in table order: car, then copter.
		Assert.Equal(new[] { BossType.kCar, BossType.kCopter },
			LevelTemplate.Lis().Where(l => l.type == LevelType.kRaceBoss).Select(l => l.boss.type));
		Assert.Equal(7, SigninTemplate.Lis().Count);
		Assert.Equal("weapon3", CommonConfigTemplate.Tem("common").activityExchange.weapon.key);
		Assert.Equal("Armor bonus", StringTemplate.Tem("attribute_human_armor_bonus").text);
		Assert.NotNull(StringTemplate.Tem("shop_item_activity_tip_stop"));
		Assert.NotEqual("", TableManager.GetInstance().NationalDayEvents[100000].startTime);
	}

	[Fact]
	public void CsvRulesAndReload()
	{
		ConfigManager.Reset();
		ConfigManager.Initialize();
		try
		{
			// Quoted commas, doubled quotes and a line break; an empty cell keeps the default.
			StringTemplate.SetSerializeCsv("key,text\r\n\"a\",\"x, \"\"y\"\"\nz\"\r\nb,\r\n\r\n");
			Assert.Equal("x, \"y\"\nz", StringTemplate.Tem("a").text);
			Assert.Null(StringTemplate.Tem("b").text);
			// The trailing blank lines add no rows, so only a and b exist.
			Assert.Equal(2, StringTemplate.Dic().Count);
			Assert.Null(StringTemplate.Tem("unknown"));
			Assert.Null(StringTemplate.Tem());
			// Lis keeps the order of the keys asked for and skips unknown ones.
			Assert.Equal(new[] { "b", "a" }, StringTemplate.Lis("b", "unknown", "a").Select(s => s.key));

			// A reload with new text drops the old rows.
			StringTemplate.SetSerializeCsv("key,text\nc,new");
			Assert.Null(StringTemplate.Tem("a"));
			Assert.Equal("new", StringTemplate.Tem("c").text);

			// Links, lists (unknown keys left out), bool, enum, float and an empty int.
			MotorcycleTemplate.SetSerializeCsv("key,name,nameList,enableTireTrace,capacity,capacityDuration,unlockLevel\nm,c,c|x|c,TRUE,kShield,2.5,");
			MotorcycleTemplate m = MotorcycleTemplate.Tem("m");
			// name links to the string row c loaded just above.
			Assert.Equal("new", m.name.text);
			// In c|x|c the unknown x is dropped and the repeated c is kept, giving 2 entries.
			Assert.Equal(2, m.nameList.Count);
			Assert.True(m.enableTireTrace);
			Assert.Equal(MotorCapacity.kShield, m.capacity);
			Assert.Equal(2.5f, m.capacityDuration);
			// The empty int cell gives 0.
			Assert.Equal(0, m.unlockLevel);

			// A bad cell throws, and the same text is parsed again on the next call.
			Assert.Throws<FormatException>(() => QualityTemplate.SetSerializeCsv("key,level\nq,high"));
			Assert.Throws<FormatException>(() => QualityTemplate.SetSerializeCsv("key,level\nq,high"));
		}
		finally
		{
			ConfigManager.Reset();
			ConfigManager.Initialize();
		}
	}

	[Fact]
	public void LanguageConvertAppliesToTexts()
	{
		// The hook is set before Reset and Initialize so it runs on the texts while they load.
		ConfigManager.onLanguageConvert = text => text.Replace("Street Racer", "Strassenrenner");
		try
		{
			ConfigManager.Reset();
			ConfigManager.Initialize();
			Assert.Equal("Strassenrenner", MotorcycleTemplate.Tem("motor1").name.text);
			// Keys are left as they are; only texts are converted.
			Assert.Equal("motor1", MotorcycleTemplate.Tem("motor1").key);
		}
		finally
		{
			// The hook is cleared before reloading so the shipped texts come back unchanged.
			ConfigManager.onLanguageConvert = null;
			ConfigManager.Reset();
			ConfigManager.Initialize();
		}
	}
}
