/*
 * Reads, saves and deletes expert advisors through the remote Service, storing each one as XML
 * under the key "Expert Advisor: " plus its name. Loading merges the current user's entries with
 * public ones into a name-keyed dictionary but fills in only names and, for public ones, the
 * license. Saving writes the serialized advisor, and deleting writes an empty value under the same
 * key. Service failures on save and delete surface as ExpertAdvisorIOException carrying the
 * original message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using GALNOTIA.modulusfe.platform;

namespace GALNOTIA {
    internal class ExpertAdvisorIOException : Exception{

        public ExpertAdvisorIOException(string message) : base(message){

        }

    }

    internal class ExpertAdvisorIO{

        readonly Service svc = new Service();

        public Dictionary<string, ExpertAdvisor> LoadExpertAdvisors(){

            Dictionary<string, ExpertAdvisor> dict = new Dictionary<string, ExpertAdvisor>();

            ExpertAdvisor ea;
            // Counts the two sources still answering; each failed call takes one off, and only
            // when both fail does the method return early with an empty dictionary.
            int items = 2;

            string[] userData = null;
            try {
                object[] list = svc.ListUserData(frmMain.ClientID, frmMain.ClientPassword, frmMain.LicenseKey);
                if (list != null) {
                    userData = new string[list.Length];
                    for (int i = 0; i < list.Length; i++) {
                        userData[i] = list[i].ToString();
                    }
                }

            } catch (Exception) {
                items--;
            }

            string[] publicData = null;
            try{
                object[] list = svc.ListPublicData("Expert Advisor:");
                if (list != null){
                    publicData = new string[list.Length];
                    for (int i = 0; i < list.Length; i++){
                        publicData[i] = list[i].ToString();
                    }
                }

            }catch (Exception){
                items--;
            }

            if(items == 0){
                return dict;
            }

            if(userData != null){
                ea = new ExpertAdvisor();
                for (int i = 0; i <= userData.Length - 1; i++){
                    // Only entries with this exact prefix are advisors; the prefix is stripped to
                    // get the name, and a name over 200 characters throws
                    // ExpertAdvisorFormatException out of this method.
                    if (userData[i].StartsWith("Expert Advisor: ")){
                        ea = new ExpertAdvisor();
                        string name = userData[i].Replace("Expert Advisor: ", "");
                        ea.Name = name;
                        if (ea != null){
                            dict[ea.Name] = ea;
                        }

                    }
                }
            }

            // Public entries are added after the user's, so a public advisor replaces a user one
            // of the same name and is marked with License "Public".
            if (publicData != null){
                for (int i = 0; i <= publicData.Length - 1; i++){
                    if (publicData[i].StartsWith("Expert Advisor: ")){
                        ea = new ExpertAdvisor();
                        string name = publicData[i].Replace("Expert Advisor: ", "");
                        ea.Name = name;
                        ea.License = "Public";
                        if (ea != null){
                            dict[ea.Name] = ea;
                        }

                    }
                }
            }

            return dict;

        }

        public void SaveExpertAdvisor(ExpertAdvisor ea){

            if (ea == null) return;

            XmlSerializer ser = new XmlSerializer(typeof(ExpertAdvisor));
            StringWriter strWr = new StringWriter();
            ser.Serialize(strWr, ea);
            string xml = strWr.ToString();

            try {
                // Public advisors are stored under the shared "Public" key instead of the caller's
                // license key.
                string userKey = ea.IsPublic ? "Public" : frmMain.LicenseKey;
                svc.SetUserData(frmMain.ClientID, frmMain.ClientPassword, userKey, "Expert Advisor: " + ea.Name, xml);
            } catch (Exception exc) {
                throw new ExpertAdvisorIOException(exc.Message);
            }
        }

        public void DeleteExpertAdvisor(ExpertAdvisor ea){

            // A public advisor may be deleted only when the caller's license key contains its
            // License text.
            if (ea.IsPublic && !frmMain.LicenseKey.Contains(ea.License)){
                throw new ExpertAdvisorIOException("You do not have permission to delete this expert advisor");
            }

            try {
                string userKey = ea.IsPublic ? "Public" : frmMain.LicenseKey;
                // Deleting writes an empty value under the same key that SaveExpertAdvisor uses.
                svc.SetUserData(frmMain.ClientID, frmMain.ClientPassword, userKey, "Expert Advisor: " + ea.Name, "");
            } catch (Exception exc) {
                throw new ExpertAdvisorIOException(exc.Message);
            }
        }
    }
}
