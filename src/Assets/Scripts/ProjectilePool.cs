/*
 * Preallocates 200 inactive projectile copies in Awake and lends out the first inactive one, so a
 * projectile is free exactly while its GameObject is inactive.
 */
using UnityEngine;

public class ProjectilePool : MonoBehaviour
{
    private int projectileIndex = -1;
    private Projectile[] projectiles;
    public Projectile ProjectilePrefab;
    private const int MaxProjectiles = 200;

    private void Awake()
    {
        projectiles = new Projectile[MaxProjectiles];

        for (int i = 0; i < MaxProjectiles; ++i)
        {
            var projectile = Instantiate<Projectile>(ProjectilePrefab);
            projectile.gameObject.SetActive(false);

            projectiles[i] = projectile;
            projectiles[i].enabled = false;
        }
    }

    public Projectile GetProjectile()
    {
        foreach (var projectile in projectiles)
        {
            if (projectile.gameObject.activeSelf == false)
            {
                // Not activated here; the caller must activate it or the next call returns it
                // again.
                return projectile;
            }
        }

        return null;
    }
}
