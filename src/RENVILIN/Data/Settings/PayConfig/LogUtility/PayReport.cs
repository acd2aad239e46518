/*
 * Holds one pay record as eighteen string fields. It can turn the record into a string-to-string
 * dictionary whose keys are the field names.
 */
using System.Collections.Generic;

namespace RENVILIN.Data.Settings.PayConfig.LogUtility
{
    public class PayReport
    {
        public string out_sheet_no;
        public string sheet_no;
        public string out_transaction_id;
        public string state;
        public string remote_ip;
        public string terminalID;
        public string wx_open_id;
        public string ali_open_id;
        public string ali_buyer_id;
        /// <summary>
        /// amount is kept as a string here, although the pay_record table declares it as INT.
        /// </summary>
        public string amount;
        public string begin_time;
        public string end_time;
        public string auth_code;
        public string cashier_no;
        public string pay_way;
        public string channel;
        public string source_sheet;
        public string msg;

        /// <summary>
        /// A new dictionary is built on each call, so later changes to the fields do not reach an
        /// earlier result, and null fields give null values. The entries list ali_buyer_id before
        /// ali_open_id, which differs from the field order.
        /// </summary>
        public Dictionary<string, string> Dictionary() => new Dictionary<string, string>
        {
            {"out_sheet_no",out_sheet_no},
            {"sheet_no",sheet_no},
            {"out_transaction_id",out_transaction_id},
            {"state",state},
            {"remote_ip",remote_ip },
            {"terminalID",terminalID},
            {"wx_open_id",wx_open_id },
            {"ali_buyer_id",ali_buyer_id },
            {"ali_open_id",ali_open_id },
            {"amount",amount },
            {"begin_time",begin_time },
            {"end_time",end_time },
            {"auth_code",auth_code },
            {"cashier_no",cashier_no },
            {"pay_way",pay_way },
            {"channel",channel },
            {"source_sheet",source_sheet },
            {"msg",msg },
        };
    }
}
