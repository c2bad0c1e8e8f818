// Stand-in for the game's ship component: the fields that Main's Awake patch names, whether a
// player steers it, and the Awake that the patch attaches to. The engine fills the fields from
// the ship's prefab, so they have no values of their own here.
using System.Runtime.CompilerServices;
using UnityEngine;

public class Ship : MonoBehaviour
{
  public float m_forceDistance;
  public float m_force;
  public float m_damping;
  public float m_dampingSideway;
  public float m_dampingForward;
  public float m_angularDamping;
  public float m_disableLevel;
  public float m_sailForceFactor;
  public float m_rudderSpeed;
  public float m_stearForceOffset;
  public float m_stearForce;
  public float m_stearVelForceFactor;
  public float m_backwardForce;
  public float m_rudderRotationMax;
  public float m_rudderRotationSpeed;
  public float m_minWaterImpactForce;
  public float m_minWaterImpactInterval;
  public float m_waterImpactDamage;
  public float m_upsideDownDmgInterval;
  public float m_upsideDownDmg;

  // Set by whoever puts a player at the helm.
  public bool m_controllingPlayer;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Awake()
  {
  }

  public bool HaveControllingPlayer()
  {
    return m_controllingPlayer;
  }
}
