/*
 * On every enable, assigns the atlas chosen by atlasType and the named sprite to the UISprite on
 * the same object, which must be present.
 */
using UnityEngine;

namespace IXMERO.NGUI
{
    public class AssetBundleSprite : MonoBehaviour
    {
        public AtlasType atlasType;
        public string spriteName;

        void OnEnable()
        {
            UIAtlas atlas = AtlasManager.GetAtlasSelf(atlasType);
            UISprite sprite = GetComponent<UISprite>();
            sprite.atlas = atlas;
            sprite.spriteName = spriteName;
        }
    }
}
