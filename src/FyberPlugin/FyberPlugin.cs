using UnityEngine;
using LitJson;

namespace FyberPlugin
{
    //***** START OF FYBER - GLOBAL ENUMS *****//

    public enum UserGender {
        male,
        female,
        other
    }

    public enum UserMaritalStatus {
        single,
        relationship,
        married,
        divorced,
        engaged
    }

    public enum UserEthnicity {
        asian,
        black,
        hispanic,
        indian,
        middle_eastern,
        native_american,
        pacific_islander,
        white,
        other
    }

    public enum UserSexualOrientation {
        straight,
        bisexual,
        gay,
        unknown
    }

    public enum UserEducation {
        other,
        none,
        high_school,
        in_college,
        some_college,
        associates,
        bachelors,
        masters,
        doctorate
    }

    public enum UserConnection {
        wifi,
        three_g
    }

    //****** END OF FYBER - GLOBAL ENUMS ******//
}
