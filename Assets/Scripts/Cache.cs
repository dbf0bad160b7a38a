/*
 * Keeps per-name pools of battle effect components (missiles, bullets, lasers, bomb frames) and a
 * name-keyed map texture store. Each add method takes the first pooled instance for a resource
 * name, or loads the prefab by that name with Resources.Load and instantiates it under
 * Battle.Instance.effectLayer, recording the name in _effectName. The matching recycle method
 * files the instance back under that _effectName and deactivates it, so an effect must come from
 * an add method before it is recycled. All state is static and shared by every caller, and
 * clearCache empties the pool lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cache
{

	/// <summary>
	/// Each key is the resource path given to Resources.Load; each list holds inactive instances
	/// waiting to be reused.
	/// </summary>
	public static Dictionary<string,List<Missile>> missileList = new Dictionary<string, List<Missile>> ();
	public static Dictionary<string,List<Bullet>> bulletList = new Dictionary<string, List<Bullet>> ();
	public static Dictionary<string,List<Laser>> laserList = new Dictionary<string, List<Laser>> ();
	public static Dictionary<string,List<BombFrame>> bombFrameList = new Dictionary<string, List<BombFrame>>();
    /// <summary>
    /// Holds the first texture added per name; clearCache leaves it intact.
    /// </summary>
    public static Dictionary<string, Texture2D> mapTextureList = new Dictionary<string, Texture2D>();


    public static void deleteMovieByCache() {
    }
    public static void addMovieByCache()
    {
    }

    public static Bullet addBullet(string bulletName)
    {
        Bullet effect;
        // A missing key and an emptied list both count as a pool miss. Example: the first
        // addBullet("X") finds no key and builds a new object; after bulletRecycle, the list under
        // "X" holds one inactive bullet, and the next call takes it, leaving that list empty
        // again.
        if (!bulletList.ContainsKey(bulletName) || bulletList[bulletName].Count == 0)
        {
            GameObject obj2 = Resources.Load(bulletName) as GameObject;
            effect = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, obj2).AddComponent<Bullet>();
            effect._effectName = bulletName;
        }
        else
        {
            effect = bulletList[bulletName][0];
            bulletList[bulletName].Remove(effect);
            // A Unity object destroyed while it sat in the pool compares equal to null, so it is
            // replaced with a fresh instance instead of being reused.
            if (effect == null)
            {
                GameObject obj2 = Resources.Load(bulletName) as GameObject;
                effect = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, obj2).AddComponent<Bullet>();
                effect._effectName = bulletName;
            }
            // Only the pooled path reactivates here; a freshly built bullet keeps the active state
            // it got from AddChild.
            effect.gameObject.SetActive(true);
        }
        effect.initData();
        return effect;
    }
    public static Missile addMissile(string missileName)
    {
        Missile effect;
        if (!missileList.ContainsKey(missileName) || missileList[missileName].Count == 0)
        {
            GameObject obj2 = Resources.Load(missileName) as GameObject;
            effect = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, obj2).AddComponent<Missile>();
            effect._effectName = missileName;
        }
        else
        {
            effect = missileList[missileName][0];
            missileList[missileName].Remove(effect);
            if (effect == null)
            {
                GameObject obj2 = Resources.Load(missileName) as GameObject;
                effect = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, obj2).AddComponent<Missile>();
                effect._effectName = missileName;
            }
        }
        // Unlike addBullet, activation here covers new and pooled missiles alike.
        effect.gameObject.SetActive(true);
        effect.initData();
        return effect;
    }
    public static Laser addLaser(string laserName)
    {
        // Any exception while loading or building a laser is reported through BuglyAgent and
        // yields null, so callers must handle a null laser.
        try
        {
            Laser effect;

            if (!laserList.ContainsKey(laserName) || laserList[laserName].Count == 0)
            {
                GameObject obj2 = Resources.Load(laserName) as GameObject;
                effect = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, obj2).AddComponent<Laser>();
                effect._effectName = laserName;
            }
            else
            {
                effect = laserList[laserName][0];
                laserList[laserName].Remove(effect);
            }
            // Covers a pooled laser that was destroyed while it waited in the list.
            if (effect == null)
            {
                GameObject obj2 = Resources.Load(laserName) as GameObject;
                effect = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, obj2).AddComponent<Laser>();
                effect._effectName = laserName;
            }
            effect.gameObject.SetActive(true);
            effect.initData();

            return effect;
        }
        catch (System.Exception ex)
        {
            BuglyAgent.ReportException(ex, "Cache");
            return null;
        }
    }

    public static void missileRecycle(Missile missile)
    {
        // There is no null guard here, unlike bulletRecycle, so the missile must be non-null. The
        // list does not check for duplicates, so recycling the same missile twice pools it twice.
        if (!missileList.ContainsKey(missile._effectName))
        {
            missileList.Add(missile._effectName, new List<Missile>());
        }
        missileList[missile._effectName].Add(missile);
        missile.gameObject.SetActive(false);	
        
    }

    public static void bulletRecycle(Bullet bullet)
    {
        try
        {
            // Null bullets are ignored; any other failure is reported instead of thrown.
            if (bullet != null)
            {
                if (!bulletList.ContainsKey(bullet._effectName))
                {
                    bulletList.Add(bullet._effectName, new List<Bullet>());
                }
                bulletList[bullet._effectName].Add(bullet);
                bullet.gameObject.SetActive(false);
            }
        }
        catch (System.Exception ex)
        {
            BuglyAgent.ReportException(ex, "Cache");
        }
	}

	public static void laserRecycle (Laser laser)
	{
		if (!laserList.ContainsKey (laser._effectName)) {
			laserList.Add (laser._effectName, new List<Laser> ());
		}
		laserList [laser._effectName].Add (laser);
		laser.gameObject.SetActive (false);
	}


	/// <summary>
	/// Unlike the other pools, a new BombFrame is not reactivated or initialised here. A pooled one
	/// that has since been destroyed is replaced by a fresh one.
	/// </summary>
	public static BombFrame addBombFrame(string bombName){
        BombFrame effect;
        if (!bombFrameList.ContainsKey(bombName) || bombFrameList[bombName].Count == 0)
        {
            GameObject obj2 = Resources.Load(bombName) as GameObject;
            effect = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, obj2).AddComponent<BombFrame>();
            effect._effectName = bombName;
        }
        else
        {
            effect = bombFrameList[bombName][0];
            bombFrameList[bombName].Remove(effect);
            if (effect)
            {
                effect.gameObject.SetActive(true);
            }
            else
            {
                GameObject obj2 = Resources.Load(bombName) as GameObject;
                effect = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, obj2).AddComponent<BombFrame>();
                effect._effectName = bombName;
            }
        }
        return effect;
    }

	public static void bombFrameRecycle (BombFrame bomb)
	{
		if (!bombFrameList.ContainsKey (bomb._effectName)) {
			bombFrameList.Add (bomb._effectName, new List<BombFrame> ());
		}
		bombFrameList [bomb._effectName].Add (bomb);
		bomb.gameObject.SetActive (false);
	}

    /// <summary>
    /// 添加地图资源缓存
    /// </summary>
    public static void addMapTexture(string __name, Texture2D __texture)
    {
        // If the name is already present, the new texture is ignored and the first one stays.
        if (!mapTextureList.ContainsKey(__name))
            mapTextureList.Add(__name,__texture);
    }

    /// <summary>
    /// 释放全部对象池
    /// </summary>
	public static void clearCache ()
	{
		// Only the pool lists are emptied; the pooled game objects are not destroyed here, and
		// mapTextureList is kept.
		missileList.Clear ();
		bulletList.Clear ();
		laserList.Clear ();
		bombFrameList.Clear ();
	}
}
