/*
 * Checks with xUnit that waking the plug-in puts a Harmony patch on Ship.Awake under its id, that
 * the patched Awake copies Main's matching static values only onto a steered ship, and that
 * CreateConfigValues sets changed values back. The plug-in is woken once, in the static
 * constructor, before any test runs.
 */
using System.Linq;
using System.Reflection;
using HarmonyLib;
using Xunit;

namespace MidgardSailing
{
  // One class for all tests: Harmony's patches hold for the whole process.
  public class MainTests
  {
    private static readonly Main plugin = new Main();
    /// <summary>
    /// The order of these fields fixes the prefab value 100 + i that Wake gives each one.
    /// </summary>
    private static readonly FieldInfo[] shipFields = typeof(Ship).GetFields().Where(f => f.FieldType == typeof(float)).ToArray();

    static MainTests()
    {
      // As the loader does.
      plugin.Awake();
    }

    private static FieldInfo MainField(FieldInfo shipField)
    {
      // Returns null when Main has no public static field of that name, and the tests then expect
      // that ship field to keep its prefab value.
      return typeof(Main).GetField(shipField.Name, BindingFlags.Public | BindingFlags.Static);
    }

    // Gives every float field a prefab value of its own, then wakes the ship as the game does.
    private static Ship Wake(bool steered)
    {
      var ship = new Ship { m_controllingPlayer = steered };
      for (int i = 0; i < shipFields.Length; i++)
      {
        // For example, the third float field gets 102, so any value copied in by the patch shows
        // up as a change.
        shipFields[i].SetValue(ship, 100f + i);
      }
      ship.Awake();
      return ship;
    }

    [Fact]
    public void AwakePatchesShipAwakeUnderThePluginId()
    {
      var info = Harmony.GetPatchInfo(AccessTools.Method(typeof(Ship), "Awake"));
      Assert.Contains("midgard.sailing", info.Owners);
    }

    [Fact]
    public void SteeredShipTakesTheFourteenValuesAndKeepsTheRest()
    {
      var steered = Wake(true);
      var unsteered = Wake(false);
      Assert.Equal(14, shipFields.Count(f => MainField(f) != null));
      for (int i = 0; i < shipFields.Length; i++)
      {
        var mainField = MainField(shipFields[i]);
        Assert.Equal(mainField == null ? 100f + i : mainField.GetValue(null), shipFields[i].GetValue(steered));
        Assert.Equal(100f + i, shipFields[i].GetValue(unsteered));
      }
    }

    [Fact]
    public void CreateConfigValuesPutsChangedValuesBack()
    {
      Main.m_damping = 1f;
      Main.m_stearForceOffset = 1f;
      Main.m_upsideDownDmg = 1f;
      plugin.CreateConfigValues();
      var ship = Wake(true);
      Assert.Equal(0.05f, ship.m_damping);
      Assert.Equal(-10f, ship.m_stearForceOffset);
      Assert.Equal(30f, ship.m_upsideDownDmg);
    }
  }
}
