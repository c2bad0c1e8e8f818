/*
 * Configures ship handling for a BepInEx plugin: on load it fills static fields with default
 * multipliers and physics values, then applies its Harmony patches. A postfix on Ship.Awake copies
 * fourteen of the stored values onto the new ship's private fields, but only when a player is
 * controlling that ship. The static fields are shared by every ship, so every patched ship
 * receives the same values.
 */
using BepInEx;
using HarmonyLib;
using UnityEngine;

namespace MidgardSailing
{
  /// <summary>
  /// The dependency flag stops the loader from loading this plugin unless the Jotunn plugin is
  /// present.
  /// </summary>
  [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
  [BepInDependency("com.jotunn.jotunn", BepInDependency.DependencyFlags.HardDependency)]
  public class Main : BaseUnityPlugin
  {
    /// <summary>
    /// The GUID also serves as the Harmony instance id, which keeps this plugin's patches apart
    /// from other plugins' patches.
    /// </summary>
    public const string PluginGUID = "midgard.sailing";
    public const string PluginName = "Midgard Sailing";
    public const string PluginVersion = "0.1.0";

    /// <summary>
    /// The Harmony instance is created when the class is first loaded, so it already exists when
    /// Awake calls PatchAll.
    /// </summary>
    public static Harmony harmony = new Harmony(PluginGUID);

    /// <summary>
    /// Multipliers are zero until CreateConfigValues sets them, because they have no initializers.
    /// </summary>
    public static float forceDistanceMult;
    public static float dampingMult;
    public static float dampingSidewayMult;
    public static float dampingForwardMult;
    public static float angularDampingMult;
    public static float disableLevelMult;
    public static float sailForceFactorMult;
    public static float rudderSpeedMult;
    public static float stearForceOffsetMult;
    public static float stearForceMult;
    public static float stearVelForceFactorMult;
    public static float backwardForceMult;
    public static float rudderRotationMaxMult;
    public static float rudderRotationSpeedMult;
    public static float minWaterImpactForceMult;
    public static float minWaterImpactIntervalMult;
    public static float waterImpactDamageMult;
    public static float shipFlipDmgIntervalMult;
    public static float shipFlipDmgMult;
    public static float shipForceMult;

    /// <summary>
    /// These are the values the postfix writes onto a ship; the initializers match the defaults
    /// that CreateConfigValues writes again.
    /// </summary>
    public static float m_damping = 0.05f;
    public static float m_dampingSideway = 0.05f;
    public static float m_dampingForward = 0.01f;
    public static float m_angularDamping = 0.01f;
    public static float m_rudderSpeed = 0.5f;
    public static float m_stearForceOffset = -10f;
    public static float m_stearForce = 0.5f;
    public static float m_stearVelForceFactor = 0.1f;
    public static float m_rudderRotationMax = 30f;
    public static float m_rudderRotationSpeed = 30f;
    public static float m_minWaterImpactForce = 2.5f;
    public static float m_minWaterImpactInterval = 2f;
    public static float m_upsideDownDmgInterval = 10f;
    public static float m_upsideDownDmg = 30f;

    public void Awake()
    {
      // Values are set before patching, so they are in place before any patched Ship.Awake can
      // run.
      CreateConfigValues();
      // PatchAll with no argument scans this assembly for HarmonyPatch classes, which is how the
      // nested Awake_Patch gets applied.
      harmony?.PatchAll();
    }

    /// <summary>
    /// Writes every field back to a fixed default, so calling it again restores those defaults.
    /// </summary>
    public void CreateConfigValues()
    {
      forceDistanceMult = 1f;
      dampingMult = 1f;
      dampingSidewayMult = 1f;
      dampingForwardMult = 1f;
      angularDampingMult = 1f;
      disableLevelMult = 1f;
      sailForceFactorMult = 1f;
      rudderSpeedMult = 1f;
      stearForceOffsetMult = 1f;
      stearForceMult = 1f;
      stearVelForceFactorMult = 1f;
      backwardForceMult = 1f;
      rudderRotationMaxMult = 1f;
      rudderRotationSpeedMult = 1f;
      minWaterImpactForceMult = 1f;
      minWaterImpactIntervalMult = 1f;
      waterImpactDamageMult = 1f;
      shipForceMult = 1f;
      // These two are the only multipliers not set to the neutral value of 1.
      shipFlipDmgIntervalMult = 5f;
      shipFlipDmgMult = 0.5f;

      m_damping = 0.05f;
      m_dampingSideway = 0.05f;
      m_dampingForward = 0.01f;
      m_angularDamping = 0.01f;
      m_rudderSpeed = 0.5f;
      m_stearForceOffset = -10f;
      m_stearForce = 0.5f;
      m_stearVelForceFactor = 0.1f;
      m_rudderRotationMax = 30f;
      m_rudderRotationSpeed = 30f;
      m_minWaterImpactForce = 2.5f;
      m_minWaterImpactInterval = 2f;
      m_upsideDownDmgInterval = 10f;
      m_upsideDownDmg = 30f;
    }

    /// <summary>
    /// Harmony fills the parameters that start with three underscores from the Ship's private
    /// fields of the same name, and ref lets the postfix overwrite them.
    /// </summary>
    [HarmonyPatch(typeof(Ship), "Awake")]
    private static class Awake_Patch
    {
      // ReSharper disable once RedundantAssignment
      private static void Postfix(Ship __instance, ref float ___m_forceDistance, ref float ___m_force, ref float ___m_damping,
          ref float ___m_dampingSideway, ref float ___m_dampingForward, ref float ___m_angularDamping, ref float ___m_disableLevel, ref float ___m_sailForceFactor,
          ref float ___m_rudderSpeed, ref float ___m_stearForceOffset, ref float ___m_stearForce, ref float ___m_stearVelForceFactor, ref float ___m_backwardForce,
          ref float ___m_rudderRotationMax, ref float ___m_rudderRotationSpeed, ref float ___m_minWaterImpactForce, ref float ___m_minWaterImpactInterval, ref float ___m_waterImpactDamage,
          ref float ___m_upsideDownDmgInterval, ref float ___m_upsideDownDmg)
      {
        // A ship with no controlling player keeps the values its own Awake gave it.
        if (__instance.HaveControllingPlayer())
        {

          // Only these fourteen fields are assigned; m_forceDistance, m_force, m_disableLevel,
          // m_sailForceFactor, m_backwardForce and m_waterImpactDamage are received but left
          // unchanged.
          ___m_damping = m_damping;
          ___m_dampingSideway = m_dampingSideway;
          ___m_dampingForward = m_dampingForward;
          ___m_angularDamping = m_angularDamping;
          ___m_rudderSpeed = m_rudderSpeed;
          ___m_stearForceOffset = m_stearForceOffset;
          ___m_stearForce = m_stearForce;
          ___m_stearVelForceFactor = m_stearVelForceFactor;
          ___m_rudderRotationMax = m_rudderRotationMax;
          ___m_rudderRotationSpeed = m_rudderRotationSpeed;
          ___m_minWaterImpactForce = m_minWaterImpactForce;
          ___m_minWaterImpactInterval = m_minWaterImpactInterval;
          ___m_upsideDownDmgInterval = m_upsideDownDmgInterval;
          ___m_upsideDownDmg = m_upsideDownDmg;
        }
      }
    }
  }
}
