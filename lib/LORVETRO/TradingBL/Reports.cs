using System;
using System.Data;
using System.Messaging;
using Npgsql;

namespace LORVETRO.TradingBL
{
    public static class Reports
    {
        private const string StockViewSql =
            "SELECT company_name AS \"CompanyName\", exchange AS \"Exchange\", last_traded_price AS \"LastTradedPrice\"," +
            " last_traded_price - previous_close AS \"ActualChange\"," +
            " ROUND((last_traded_price - previous_close) / NULLIF(previous_close, 0) * 100, 2) AS \"PercentChange\"," +
            " quantity AS \"Quantity\", average_price AS \"AveragePrice\"," +
            " quantity * last_traded_price AS \"CurrentMarketValue\"," +
            " quantity * average_price AS \"InvestmentCost\"," +
            " quantity * last_traded_price - quantity * average_price AS \"UnrealizedGainLoss\"," +
            " (quantity * last_traded_price - quantity * average_price) / NULLIF(quantity * average_price, 0) * 100 AS \"PercentUnrealized\"," +
            " quantity * (last_traded_price - previous_close) AS \"DailyGainLoss\"" +
            " FROM holding WHERE user_id = @UserId AND segment_id = @SegmentId ORDER BY company_name, exchange";

        /// <summary>
        /// Sends the user's request to the RMS server through the queue at msmqPath. Answers "Y"
        /// when the request was sent and "N" when the queue cannot be reached (under Mono a lost
        /// broker connection surfaces as the broker client's own exception, not MessageQueueException).
        /// </summary>
        public static string GenerateRMSQSRequest(string conString, int userId, int groupId, string userCode, string groupCode, int requestType, string msmqPath, int managerVersion)
        {
            try
            {
                using (MessageQueue queue = new MessageQueue(msmqPath))
                {
                    queue.Send(string.Join("|", requestType, userId, groupId, userCode, groupCode, managerVersion));
                }
                return "Y";
            }
            catch (Exception)
            {
                return "N";
            }
        }

        /// <summary>
        /// The user's holdings in the segment, read from the database at omConString: a row per
        /// holding with its value, cost and gains worked out from the last traded price. A holding
        /// whose price is not known yet has empty figures. The holdings are chosen by user and
        /// segment alone; the other arguments are the request's and select nothing here.
        /// </summary>
        public static DataTable GetStockView(string omConString, int userId, int groupId, int orderId, string scripCode, string exchange, int managerVersion, string ofConString, int segmentId)
        {
            DataTable dt = new DataTable();
            using (NpgsqlConnection con = new NpgsqlConnection(omConString))
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(StockViewSql, con))
            {
                da.SelectCommand.Parameters.AddWithValue("UserId", userId);
                da.SelectCommand.Parameters.AddWithValue("SegmentId", segmentId);
                da.Fill(dt);
            }
            return dt;
        }
    }
}
