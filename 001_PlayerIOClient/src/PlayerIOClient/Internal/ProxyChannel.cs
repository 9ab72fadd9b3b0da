using System;
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using PlayerIOClient.Internal.MPB;

namespace PlayerIOClient.Internal
{
    public abstract partial class Channel
    {
        //The name PlayerIO.GetChannel makes the Unity channel under
        public class ProxyChannel : UnityChannel
        {
            public ProxyChannel(string endpointUrl) : base(endpointUrl) { }
        }

        //The asynchronous half of the Unity channel: the request goes out through WWW and is waited for by
        //UnityMessageQueue's coroutine, so the callbacks run on Unity's main thread
        public partial class UnityChannel
        {
            public override void Call<A, O, E>(int method, A args, Callback<O> success, Callback<E> error)
            {
                UnityMessageQueue.Enqueue(call<A, O, E>(getRequest<A>(method, args), success, error));
            }

            private IEnumerator call<A, O, E>(WWW www, Callback<O> success, Callback<E> error)
                where O : IMessage, new()
                where E : Exception
            {
                while (!www.isDone)
                    yield return null;

                if (!string.IsNullOrEmpty(www.error))
                {
                    if (error != null) error(transportError<E>("Unable to reach the Player.IO webservices: " + www.error));
                    yield break;
                }

                //Answer: 1 + (u16 length, token) when the service hands on a new token, then 1 + output or 0 + error
                MemoryStream stream = new MemoryStream(www.bytes);
                if (stream.ReadByte() == 1)
                {
                    byte[] length = new byte[2];
                    stream.Read(length, 0, 2);
                    byte[] token = new byte[(length[0] << 8) | length[1]];
                    stream.Read(token, 0, token.Length);
                    Token = Encoding.UTF8.GetString(token);
                }
                if (stream.ReadByte() == 1)
                {
                    O output = Serializer.Deserialize<O>(stream);
                    if (success != null) success(output);
                }
                else
                {
                    E err = GetError<E>(stream);
                    if (error != null) error(err);
                }
            }

            private static E transportError<E>(string message) where E : Exception
            {
                if (typeof(E) == typeof(PlayerIORegistrationError))
                    return new PlayerIORegistrationError(ErrorCode.GeneralError, message, null, null, null, null) as E;
                return new PlayerIOError(ErrorCode.GeneralError, message) as E;
            }
        }
    }
}
