/*
 * Static extension helpers, grouped by target type, with no shared state and no calls between
 * them. They turn a GameObject's or tk2d sprite's renderer, tint and collider on or off, and
 * replace a color or only its alpha. They also write numbers into a tk2d text mesh, test enum
 * flags for overlap, set a Rigidbody spinning, and switch its gravity.
 */
using System;
using UnityEngine;

public static class MyException
{
    //gameobject
    public static void Enable(this GameObject _this)
    {
        // Renderer and collider are each optional; a missing one is skipped.
        if (_this.renderer != null)
        {
            _this.renderer.enabled = true;
        }
        if (_this.collider != null)
        {
            _this.collider.enabled = true;
        }
    }

    public static void Disable(this GameObject _this)
    {
        if (_this.renderer != null)
        {
            _this.renderer.enabled = false;
        }
        if (_this.collider != null)
        {
            _this.collider.enabled = false;
        }

    }

    //////////////////////////////////////////////////
    /// <summary>
    /// Sets the color.
    /// </summary>
    /// <param name="_this">マテリアル.</param>
    /// <param name="arg_color">指定色.</param>
    public static void SetColor(this Material _this, Color arg_color)
    {
        _this.color = arg_color;
    }

    /// <summary>
    /// Keeps r, g and b and replaces alpha, so (1, 0.5, 0, 1) with 0.3 becomes (1, 0.5, 0, 0.3).
    /// </summary>
    public static void SetColor(this Material _this, float arg_alpha)
    {
        _this.color = new Color(_this.color.r, _this.color.g, _this.color.b, arg_alpha);
    }

    //////////////////////////////////////////////////
    public static void SetColor( ref this Color _this, Color arg_color)
    {
        // The ref receiver writes back into the caller's Color variable. It can only be called on
        // a variable, not on a property such as material.color.
        _this = arg_color;
    }

    public static void SetColor( ref this Color _this, float arg_alpha)
    {
        _this = new Color(_this.r, _this.g, _this.b, arg_alpha);
    }

    public static void SetColor( this tk2dSprite _this, Color arg_color)
    {
        _this.color = arg_color;
    }

    public static void SetColor( this tk2dSprite _this, float arg_alpha)
    {
        _this.color = new Color( _this.color.r, _this.color.g, _this.color.b, arg_alpha);
    }
    public static void SetColor( this tk2dBaseSprite _this, Color arg_color)
    {
        _this.color = arg_color;
    }

    public static void SetColor( this tk2dBaseSprite _this, float arg_alpha)
    {
        _this.color = new Color( _this.color.r, _this.color.g, _this.color.b, arg_alpha);
    }

    public static void SetActive( this tk2dSprite _this, bool arg_flag)
    {
        _this.gameObject.SetActive(arg_flag);
    }

    public static void Enable(this tk2dSprite _this)
    {
        // Enabled state is shown by tint, white or gray, not by the renderer.
        _this.color = Color.white;
        if (_this.collider != null)
        {
            _this.collider.enabled = true;
        }
    }
    public static void Disable(this tk2dSprite _this)
    {
        _this.color = Color.gray;
        if (_this.collider != null)
        {
            _this.collider.enabled = false;
        }
    }
    public static void Enable(this tk2dClippedSprite _this)
    {
        _this.color = Color.white;
        if (_this.collider != null)
        {
            _this.collider.enabled = true;
        }
    }
    public static void Disable(this tk2dClippedSprite _this)
    {
        _this.color = Color.gray;
        if (_this.collider != null)
        {
            _this.collider.enabled = false;
        }
    }
    //////////////////////////////////////////////////
    public static void SetTextFloat(this tk2dTextMesh _this, float value, string format = "")
    {
        // An empty format means plain ToString; otherwise the format applies, so 3.14159 with "F2"
        // gives "3.14".
        _this.text = format == string.Empty ? value.ToString() : value.ToString(format);
    }
    public static void SetTextInt(this tk2dTextMesh _this, int value, string format = "")
    {
        _this.text = format == string.Empty ? value.ToString() : value.ToString(format);
    }

    public static bool HasFlag(this Enum _this, Enum arg_flag)
    {
        // True when any bit overlaps, unlike Enum.HasFlag, which needs all: 4 against mask 6 gives
        // 4 & 6 = 4, so true. Because Enum has an instance HasFlag, x.HasFlag(y) binds to that
        // one. This version is reached only by calling MyException.HasFlag directly.
        return (Convert.ToInt64(_this) & Convert.ToInt64(arg_flag)) != 0;
    }

    //////////////////////////////////////////////////
    public static void ZRoteBlowOff(this GameObject _this, Vector3 arg_dir, float arg_velocity, float arg_z_rote)
    {
        // Returns without effect when the object has no Rigidbody.
        if (_this.rigidbody == null)
        {
            return;
        }

        //重力有効化して、
        _this.rigidbody.useGravity = true;
        _this.rigidbody.isKinematic = false;
        // Zero angular drag keeps the z spin from slowing down.
        _this.rigidbody.angularDrag = 0.0f;

        //軸回転のみ固定
        RigidbodyConstraints constraints = ~(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationZ);
        // FreezeAll minus the three cleared bits leaves z position and x and y rotation frozen.
        // The body moves in the XY plane and spins only about z.
        _this.rigidbody.constraints = RigidbodyConstraints.FreezeAll & constraints;

        //方向から力を与える
        var dir = arg_dir.normalized;
        // Speed comes from arg_velocity alone: direction (3, 4, 0) at 10 gives velocity (6, 8, 0).
        _this.rigidbody.velocity = dir * arg_velocity;

        _this.rigidbody.angularVelocity = new Vector3(0, 0, arg_z_rote);
    }

    public static void SetGravity(this Rigidbody _this, bool arg_flag)
    {
        // Gravity on makes the body non-kinematic and frees y position; gravity off makes it
        // kinematic and freezes y. All other constraint bits are kept.
        _this.useGravity = arg_flag;
        _this.isKinematic = false == arg_flag;

        if (arg_flag)
        {
            _this.constraints = _this.constraints & ~RigidbodyConstraints.FreezePositionY;
        }
        else
        {
            _this.constraints = _this.constraints | RigidbodyConstraints.FreezePositionY;
        }
    }



}
