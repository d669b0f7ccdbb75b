/*
 * Declares a contract to clear, add and look up ExpertAdvisor entries; lookup reports presence
 * only.
 */
namespace GALNOTIA
{
    public interface IExpertAdvisorClient
    {
        void ClearExpertAdvisors();
        void AddExpertAdvisor(ExpertAdvisor ea);

        bool FindExpertAdvisor(string name);
    }
}
