/*
 * Reply envelope that NetworkProvider checks for IsSuccess and Errors.
 */
using System;

namespace BrideTix.ServerModel
{
    class ServerMessageFromServer
    {
        public bool IsSuccess { get; set; }
        public String[] Errors { get; set; }
    }
}
