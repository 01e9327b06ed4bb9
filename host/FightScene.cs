using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fighting in the gameplay scene: the player's weapons and aim, the HUD's attack and weapon buttons, level 1's
/// gangster, its ammo and health boxes, and the gangster wave (a pool of three, three spawners).
/// </summary>
public static partial class Scenes
{
    /// <summary>A person's body: hit boxes, rigidbody, animator, agent and its behaviour tree (switched off).</summary>
    static GameObject Person(string name, string tag, Transform parent, bool active)
    {
        GameObject go = Make(name, parent, active);
        go.tag = tag;
        BoxCollider hitBox = go.AddComponent<BoxCollider>();
        hitBox.center = new Vector3(0f, 0.9f, 0f);
        hitBox.size = new Vector3(0.6f, 1.8f, 0.6f);
        go.AddComponent<CapsuleCollider>().enabled = false;
        go.AddComponent<Rigidbody>();
        go.AddComponent<Animator>();
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled = false;
        return go;
    }

    /// <summary>A gangster as its prefab holds it: tag Gangster, AI, health, fight handler, hit boxes.</summary>
    static GameObject Gangster(string name, Transform parent, bool active, GameObject ragdoll)
    {
        GameObject go = Person(name, "Gangster", parent, active);
        go.AddComponent<HealthEnemy>().ragdoll = ragdoll;
        go.AddComponent<GangsterScript>();
        go.AddComponent<GangsterFightHandler>();
        go.AddComponent<ScoreManager>().humanType = ScoreManager.HumanType.Gangster;
        go.AddComponent<CollisionCheck>();
        return go;
    }

    static GameObject Pickup(string name, string tag, Transform parent, Vector3 at)
    {
        GameObject go = Make(name, parent);
        go.tag = tag;
        go.AddComponent<BoxCollider>().isTrigger = true;
        go.transform.position = at;
        return go;
    }

    static void GameplayFight(GameplayScript gameplay)
    {
        GameObject player = gameplay.playerHandler.player;
        player.AddComponent<PickupHandler>();
        PlayerFightHandler fight = player.GetComponent<PlayerFightHandler>();
        // Shots start at the chest and go toward the aim point straight ahead.
        fight.fireRaycastStartPoint = Make("FirePoint", player.transform).transform;
        fight.fireRaycastStartPoint.localPosition = new Vector3(0f, 1.5f, 0.4f);
        player.GetComponent<IKControl>().lookObj = Make("AimPoint", player.transform).transform;
        player.GetComponent<IKControl>().lookObj.localPosition = new Vector3(0f, 1.5f, 30f);
        Transform hand = Make("RightHand", player.transform).transform;
        fight.rightHand = hand;
        fight.weaponsList = new[]
        {
            new WeaponEntity { Mode = CombatMode.MeleeFight },
            new WeaponEntity { WeaponObject = Make("AssaultRifle", hand), type = WeaponType.DoubleHanded, Mode = CombatMode.GunFight, WeaponAttackType = WeaponShootMode.Automatic },
            new WeaponEntity { WeaponObject = Make("Shotgun", hand), type = WeaponType.DoubleHanded, Mode = CombatMode.GunFight, WeaponAttackType = WeaponShootMode.Burst_Shot },
            new WeaponEntity { WeaponObject = Make("Gatling", hand), type = WeaponType.DoubleHanded, Mode = CombatMode.GunFight, WeaponAttackType = WeaponShootMode.Automatic },
        };
        fight.assaultGunMuzzle = Make("Muzzle", fight.weaponsList[1].WeaponObject.transform).AddComponent<ParticleSystem>();
        fight.shotGunMuzzle = Make("Muzzle", fight.weaponsList[2].WeaponObject.transform).AddComponent<ParticleSystem>();
        fight.gatlingGunMuzzle = Make("Muzzle", fight.weaponsList[3].WeaponObject.transform).AddComponent<ParticleSystem>();

        // The HUD: the fist and fire buttons call press_Attack / release_Attack, the weapon button NextWeapon.
        HUDMenuEventListner hud = gameplay.hudListner;
        hud.gunBtnParent = Make("WeaponButtons", hud.transform);
        hud.AttackHandBtn = Make("AttackHandBtn", hud.gunBtnParent.transform);
        hud.AttackFireBtn = Make("AttackFireBtn", hud.gunBtnParent.transform, false);
        hud.wpImage = Make("WeaponBtn", hud.gunBtnParent.transform).AddComponent<Image>();
        hud.Wp1 = new Sprite { name = "Fists" };
        hud.Wp2 = new Sprite { name = "AssaultRifle" };
        hud.Wp3 = new Sprite { name = "Shotgun" };
        hud.wpImage.sprite = hud.Wp1;

        // Prefabs (inactive templates): a gangster and a ragdoll that AddForce pushes.
        GameObject ragdoll = Make("GangsterRagdoll", null, false);
        ragdoll.AddComponent<Rigidbody>();
        ragdoll.AddComponent<AddForce>();
        GameObject prefab = Gangster("Gangster", null, false, ragdoll);

        // Level 1: a gangster ahead of the start, facing it, with an ammo box and a health box beside it.
        LevelData level = gameplay.levelSpawnHandler.levels[0].GetComponent<LevelData>();
        Transform start = level.StartPosition;
        GameObject gangster = Gangster("level1Gangster", level.transform, true, ragdoll);
        gangster.transform.position = start.position + new Vector3(0f, 0f, 8f);
        gangster.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        AmmoPickup ammo = Pickup("AmmoBox", "AmmoBox", level.transform, start.position + new Vector3(3f, 0f, 0f)).AddComponent<AmmoPickup>();
        ammo.gun = AmmoPickup.Gun.Gatling;
        ammo.ammoAmount = 30;
        Pickup("HealthBox", "HealthBox", level.transform, start.position + new Vector3(-3f, 0f, 0f));

        // The wave: the pool is the level's gangster prefabs; the spawners drop them onto the ground.
        level.gangstersPrefab = new[] { prefab, prefab, prefab };
        foreach (float x in new[] { -10f, 0f, 10f })
        {
            NewGangsterSpawner spawner = Make("Spawner", gameplay.gangsterHandler.transform).AddComponent<NewGangsterSpawner>();
            spawner.transform.position = start.position + new Vector3(x, 20f, 20f);
            spawner.target = player;
        }
    }
}
