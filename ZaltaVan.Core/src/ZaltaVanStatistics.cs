/*
 * Plain holder of public fields: sent and received byte totals, per-second rates, estimated loss
 * and round-trip time, and connection duration.
 */
using System;

namespace ZaltaVan.Core
{
    public class ZaltaVanStatistics
    {        
        public ulong tx_bytes;
        public ulong rx_bytes;
        public ulong tx_bytes_sec;
        public ulong rx_bytes_sec;
        public float estimated_loss;
        public int estimated_rtt;

        public TimeSpan connection_time;
    }
}
