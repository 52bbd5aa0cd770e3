/// <summary>
/// Turns this GameObject smoothly toward a target point. Either LookAt overload computes m_qStart
/// and m_qEnd, resets and starts the CustomTimer, and picks a one-leg or two-leg sequence. Update
/// then advances the timer each frame and interpolates the rotation until it stops the timer. Turns
/// wider than 120 degrees pass through a middle orientation from PhysicsUtil.CalcMidRotPosition.
/// The timer's Active flag is the running state behind GetActive and SetActive.
/// </summary>
public class Rotator : UnityEngine.MonoBehaviour
{
    private enum ROT_SEQ
    {
        eRD_1STMODE = 0,
        eRD_HALFMODE = 1,
        eRD_ENDMODE = 2
    };

    /// <summary>
    /// Seconds per leg, not a rate: a two-leg turn takes twice this long. At 0 or below, Update
    /// jumps straight to the end of the leg.
    /// </summary>
    public float m_fSpeed = 0.2f;

    private Rotator.ROT_SEQ m_RotSequance;
    private const float m_cfTurnAngleLimit = 120f;
    private UnityEngine.Quaternion m_qStart = UnityEngine.Quaternion.identity;
    private UnityEngine.Quaternion m_qMiddle = UnityEngine.Quaternion.identity;
    private UnityEngine.Quaternion m_qEnd = UnityEngine.Quaternion.identity;
    private CustomTimer m_Timer = new CustomTimer();

    public void SetSpeed(float fSpeed)
    {
        this.m_fSpeed = fSpeed;
    }

    public void LookAt(UnityEngine.Vector3 v3Pos, bool bLeft)
    {
        this.m_qStart = UnityEngine.Quaternion.LookRotation(base.gameObject.transform.forward);
        UnityEngine.Vector3 vector = v3Pos - base.gameObject.transform.position;
        vector.Normalize();
        this.m_qEnd = UnityEngine.Quaternion.LookRotation(vector);

        // A difference of 150 exceeds 120, so the turn runs as two legs via m_qMiddle, with bLeft
        // choosing the side. A difference of 90 runs as a single leg.
        if (PhysicsUtil.CalcDgreeDiff(this.m_qStart, this.m_qEnd) > 120f)
        {
            UnityEngine.Vector3 v3Pos2 = PhysicsUtil.CalcMidRotPosition(this.m_qStart, this.m_qEnd, bLeft);
            this.m_qMiddle = UnityEngine.Quaternion.LookRotation(v3Pos2);
            this.m_RotSequance = Rotator.ROT_SEQ.eRD_HALFMODE;
        }
        else
        {
            this.m_RotSequance = Rotator.ROT_SEQ.eRD_1STMODE;
        }

        this.m_Timer.Time = 0f;
        this.m_Timer.Active = true;
    }

    public void LookAt(UnityEngine.Vector3 v3StartPos, UnityEngine.Vector3 v3EndPos, bool bLeft)
    {
        // The start direction comes from a point rather than the current facing, so on the next
        // Update the object jumps to roughly face v3StartPos before turning.
        UnityEngine.Vector3 vector = v3StartPos - base.transform.position;
        vector.Normalize();
        this.m_qStart = UnityEngine.Quaternion.LookRotation(vector);
        vector = v3EndPos - base.transform.position;
        vector.Normalize();
        this.m_qEnd = UnityEngine.Quaternion.LookRotation(vector);

        if (PhysicsUtil.CalcDgreeDiff(this.m_qStart, this.m_qEnd) > 120f)
        {
            UnityEngine.Vector3 v3Pos = PhysicsUtil.CalcMidRotPosition(this.m_qStart, this.m_qEnd, bLeft);
            this.m_qMiddle = UnityEngine.Quaternion.LookRotation(v3Pos);
            this.m_RotSequance = Rotator.ROT_SEQ.eRD_HALFMODE;
        }
        else
        {
            this.m_RotSequance = Rotator.ROT_SEQ.eRD_1STMODE;
        }

        this.m_Timer.Time = 0f;
        this.m_Timer.Active = true;
    }

    public bool GetActive()
    {
        return this.m_Timer.Active;
    }

    public void SetActive(bool bActive)
    {
        this.m_Timer.Active = bActive;
    }


    private void Update()
    {
        if (!this.m_Timer.Active)
        {
            return;

        }
        this.m_Timer.Time += UnityEngine.Time.deltaTime;
        float t = 1f;

        if (this.m_RotSequance == Rotator.ROT_SEQ.eRD_1STMODE)
        {
            if (this.m_Timer.Time < this.m_fSpeed)
            {
                // Example: 0.05 s elapsed with m_fSpeed at 0.2 gives t = 0.25, a quarter of the
                // way from m_qStart to m_qEnd.
                t = this.m_Timer.Time / this.m_fSpeed;
                base.transform.rotation = UnityEngine.Quaternion.Lerp(this.m_qStart, this.m_qEnd, t);
            }
            else
            {
                base.transform.rotation = UnityEngine.Quaternion.Lerp(this.m_qStart, this.m_qEnd, 1f);
                this.m_Timer.Active = false;
            }
        }
        else if (this.m_RotSequance == Rotator.ROT_SEQ.eRD_HALFMODE)
        {
            if (this.m_Timer.Time < this.m_fSpeed)
            {
                t = this.m_Timer.Time / this.m_fSpeed;
                base.transform.rotation = UnityEngine.Quaternion.Lerp(this.m_qStart, this.m_qMiddle, t);
            }
            else
            {
                // Middle reached: the timer is zeroed so the second leg also gets the full
                // m_fSpeed seconds.
                base.transform.rotation = this.m_qMiddle;
                this.m_Timer.Time = 0f;
                this.m_Timer.Active = true;
                this.m_RotSequance = Rotator.ROT_SEQ.eRD_ENDMODE;
            }
        }
        else if (this.m_Timer.Time < this.m_fSpeed)
        {
            t = this.m_Timer.Time / this.m_fSpeed;
            base.transform.rotation = UnityEngine.Quaternion.Lerp(this.m_qMiddle, this.m_qEnd, t);
        }
        else
        {
            // The final snap and timer stop end the turn. Update returns early from then on until
            // the next LookAt or SetActive(true).
            base.transform.rotation = this.m_qEnd;
            this.m_Timer.Active = false;
            this.m_RotSequance = Rotator.ROT_SEQ.eRD_ENDMODE;
        }

    }

}
