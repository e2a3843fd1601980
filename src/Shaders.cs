/*
 * Finds shaders by name on first access and caches them in private fields.
 */
using UnityEngine;

public class Shaders
{
  private Shader sprites;
  public Shader Sprites
  {
    get
    {
      // Shader.Find returns null for a shader it cannot find, so a failed lookup is retried on
      // every access and not cached.
      if (sprites == null)
        sprites = Shader.Find("Royal Advanture/Sprites");
      return sprites;
    }
  }
  private Shader spritesAdditive;
  public Shader SpritesAdditive
  {
    get
    {
      if (spritesAdditive == null)
        spritesAdditive = Shader.Find("Royal Advanture/Sprites Additive");
      return spritesAdditive;
    }
  }

  private Shader weaponFXAdditiveNoZbuffer;
  public Shader WeaponFXAdditiveNoZbuffer
  {
    get
    {
      if (weaponFXAdditiveNoZbuffer == null)
        weaponFXAdditiveNoZbuffer = Shader.Find("Effects/WeaponFX/Additive No Z-buffer");
      return weaponFXAdditiveNoZbuffer;
    }
  }
}
