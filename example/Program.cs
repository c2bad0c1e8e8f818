// Does the loader's and the game's part, and no more: loads the plug-in as BepInEx does, then wakes
// two ships from the same prefab values as the game does, one steered and one not, and prints their
// handling values after Awake.
using System;
using MidgardSailing;

new Main().Awake();

foreach (var steered in new[] { true, false })
{
  var ship = new Ship
  {
    m_controllingPlayer = steered,
    m_force = 0.5f,
    m_damping = 0.2f,
    m_rudderSpeed = 1f,
    m_stearForce = 1f,
    m_upsideDownDmg = 20f,
  };
  ship.Awake();
  Console.WriteLine($"{(steered ? "steered" : "unsteered")} ship: force {ship.m_force}, damping {ship.m_damping}, "
      + $"rudder speed {ship.m_rudderSpeed}, stear force {ship.m_stearForce}, upside-down damage {ship.m_upsideDownDmg}");
}
