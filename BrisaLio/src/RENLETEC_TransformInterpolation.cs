using UnityEngine;

/// <summary>
/// Smooths a network actor's position: the positions the battle zone sends (with the server's
/// timestamp in milliseconds) are kept newest first, and each frame the actor is given the position
/// of a moment slightly in the past (interpolationBackTime), between the two states around it, so
/// late or uneven packets do not make it jump. The position goes to the actor through
/// seNetworkPosition, which corrects its transform over the next frames.
/// </summary>
public class RENLETEC_TransformInterpolation
{
    public double interpolationBackTime = 200;     //毫秒

    private RENLETEC_NetWorkActor actor;
    private bool isReceiving;
    private const int BUFFER_SIZE = 20;
    private NetworkTransform[] buffered = new NetworkTransform[BUFFER_SIZE];
    private bool[] buffered_miss = new bool[BUFFER_SIZE];
    private int count;
    private Vector3 last_position;
    private bool has_last;

    public void init(RENLETEC_NetWorkActor m_actor)
    {
        actor = m_actor;
        count = 0;
        has_last = false;
    }

    public void StartReceiving()
    {
        isReceiving = true;
    }

    /// <summary>
    /// Stops taking positions and forgets the ones kept, so an old state is not replayed later.
    /// </summary>
    public void StopReceiving()
    {
        isReceiving = false;
        count = 0;
        has_last = false;
    }

    public void ReceivedTransform(NetworkTransform ntransform, bool missCoillder)
    {
        if (!isReceiving || ntransform == null)
        {
            return;
        }
        // A state older than the newest kept one arrived late and is dropped.
        if (count > 0 && ntransform.TimeStamp < buffered[0].TimeStamp)
        {
            return;
        }
        for (int i = BUFFER_SIZE - 1; i > 0; i--)
        {
            buffered[i] = buffered[i - 1];
            buffered_miss[i] = buffered_miss[i - 1];
        }
        buffered[0] = ntransform;
        buffered_miss[0] = missCoillder;
        if (count < BUFFER_SIZE)
        {
            count++;
        }
    }

    double ServerNow()
    {
        if (TimeManager.battleZoneInstance != null)
        {
            return TimeManager.battleZoneInstance.getServerTime();
        }
        return buffered[0].TimeStamp + interpolationBackTime;
    }

    public void UpdateLogic()
    {
        if (!isReceiving || count == 0 || actor == null || actor.myTransform == null)
        {
            return;
        }
        double render_time = ServerNow() - interpolationBackTime;
        Vector3 position = buffered[0].Position;
        bool miss = buffered_miss[0];
        if (buffered[0].TimeStamp > render_time)
        {
            for (int i = 1; i < count; i++)
            {
                if (buffered[i].TimeStamp <= render_time || i == count - 1)
                {
                    NetworkTransform older = buffered[i];
                    NetworkTransform newer = buffered[i - 1];
                    double length = newer.TimeStamp - older.TimeStamp;
                    float t = 0f;
                    if (length > 0.0001)
                    {
                        t = Mathf.Clamp01((float)((render_time - older.TimeStamp) / length));
                    }
                    position = Vector3.Lerp(older.Position, newer.Position, t);
                    miss = buffered_miss[i - 1];
                    break;
                }
            }
        }
        if (has_last && position == last_position)
        {
            return;
        }
        last_position = position;
        has_last = true;
        actor.seNetworkPosition(position, miss);
    }
}
