/*
 * Holds one expert advisor: a name and description with length limits, buy and sell scripts, a
 * license, a public flag, and a message template that ParseMessage turns into a buy or sell notice
 * by resolving bracketed choices.
 */
using System;

namespace GALNOTIA {
    [Serializable]
    public class ExpertAdvisor{

        public enum BuyOrSell{
            Buy,Sell
        }

        private string _name;
        private string _description;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to handle the type.
        /// </summary>
        public ExpertAdvisor(){

        }

        public ExpertAdvisor(string name,string description,string buyScript,string sellScript,string message,string license,bool isPublic){
            // Assigning through the properties runs the length checks, so a name over 200 or a
            // description over 1000 characters throws here.
            Name = name;
            Description = description;
            BuyScript = buyScript;
            SellScript = sellScript;
            Message = message;
            License = license;
            IsPublic = isPublic;
        }

        public string Name{
            get { return _name; }
            set{
                // The limit is inclusive: 200 characters pass, 201 throw.
                if (value.Length > 200){
                    throw new ExpertAdvisorFormatException("Maximum name length is 200 characters");
                }
                _name = value;
            }
        }

        public string Description{
            get { return _description; }
            set{
                if (value.Length > 1000){
                    throw new ExpertAdvisorFormatException("Maximum description length is 1000 characters");
                }
                _description = value;
            }
        }

        public string BuyScript { get; set; }
        public string SellScript { get; set; }

        /// <summary>
        /// A message that is returned when the expert advisor decides to buy or sell something 
        /// </summary>
        public string Message { get; set; }
        public string License { get; set; }
        public bool IsPublic { get; set; }
        public bool Loaded { get; set; }

        /// <summary>
        /// Parses the message and transforms it into a buy/sell message
        /// </summary>

        public string ParseMessage(BuyOrSell buySell){

            // The prefix has no brackets, so only brackets from Message get resolved; a null
            // Message leaves just "Buy : " or "Sell : ".
            string msg = buySell.ToString() + " : " + Message;

            // Each pass removes the first [ and the first ] after it, so the loop ends once either
            // bracket runs out.
            while(true){

                int openBracket = msg.IndexOf("[");
                if (openBracket < 0){
                    break;
                }

                int closeBracket = msg.IndexOf("]", openBracket);
                if (closeBracket < 0){
                    break;
                }

                string txt = msg.Substring(openBracket + 1,closeBracket - openBracket - 1);

                int pipe = txt.IndexOf("|");
                // A pipe at index 0 is not a split, so "[|x]" stays as "|x"; for "[long|short]",
                // Buy keeps "long" and Sell keeps "short".
                if (pipe > 0){
                  
                    if (buySell == BuyOrSell.Buy){
                        txt = txt.Substring(0, pipe);
                    }else if (buySell == BuyOrSell.Sell){
                        txt = txt.Substring(pipe+1);
                    }

                }

                msg = msg.Substring(0, openBracket) + txt + msg.Substring(closeBracket + 1);

            }

            return msg;

        }

    }

}
