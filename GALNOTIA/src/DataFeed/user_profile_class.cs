/*
 * Holds login, two-factor and profile replies as structs with no logic. Because they are structs,
 * assignment copies their fields, but the List and Dictionary members still refer to the same
 * collections.
 */
using System.Collections.Generic;

namespace GALNOTIA.DataFeed
{
    public struct LoginResponse
    {
        public bool first_time_login { get; set; }
        public List<string> Questions;
        public List<int> question_ids;
    }

    public struct TwoFaResponseFailure
    {
        public bool AnswerTwofa { get; set; }
        public List<string> Questions;
        public List<int> QuestionIds;
    }

    /// <summary>
    /// Its properties only wrap private fields, so default(ProfileResponse) returns null from each
    /// property, and exchanges, dp_ids and banks are null until assigned.
    /// </summary>
    public struct ProfileResponse
    {
        private string _panNumber;
        private string _name;
        private string _loginId;
        private string _emailAddress;
        private string _brokerName;

        public string pan_number
        {
            get { return _panNumber; }
            set { _panNumber = value; }
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string login_id { get { return _loginId; } set { _loginId = value;  } }
        public string email_address
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        public List<string> exchanges;

        public string broker_name
        {
            get { return _brokerName; }
            set { _brokerName = value;  }
        }

        public List<string> dp_ids;

        public List<Dictionary<string, string>> banks;

        public bool backoffice_enabled;
    }
}
