using UnityEngine;
using System.Collections;
using Mono.Data.Sqlite;

/// <summary>
/// Equipment stat helper: it turns slot, level and socket bytes into ten rounded stats.
/// </summary>
public class SlyGameLogic : MonoBehaviour {

    /*
     *  装备的部位
     */
    public static Hashtable getGamileAttribute(int equipPos, int equipLevel, CMD_GR_ItemInf cmd_gr_iteminf)
    {
        Hashtable Attr = new Hashtable();//属性列表
        float power = 0; //力量 作战 
        float brains = 0; //脑力
        float critical = 0; //体质
        float agile = 0; //敏捷
        float hit = 0; //命中
        float armor = 0; //护甲
        float dodge = 0; //闪避
        float endurance = 0; //耐力
        float pvpstrenght = 0; //战斗力
        float pvptenacity = 0; //韧性

        int A = 0, B = 0, C = 0, D = 0, E = 0, F = 0;
        float AA = 0, BB = 0, CC = 0, DD = 0, EE = 0, FF = 0;

        int G = 0, H = 0, I = 0, J = 0, K = 0;
        float GG = 0, HH = 0, II = 0, JJ = 0, KK = 0;

        int L = 0, M = 0, N = 0, O = 0, P = 0, S = 0, U = 0, V = 0;
        float LL = 0, MM = 0, NN = 0, OO = 0, PP = 0, QQ = 0, SS = 0, UU = 0, VV = 0;


        switch (equipPos)
        {
            case 0://头盔 作战
                A = 6;//底数
                AA = 200f;//根指数相成为对数
                B = 7;//偏移量
                BB = 0.2f;//最终乘积
                C = 6;//底数
                CC = 200f;//根指数相成为对数
                D = 7;//偏移量
                DD = 0.2f;//最终乘积
                E = 6;//底数
                EE = 350f;//根指数相成为对数
                F = 4;//偏移量
                FF = 0.2f;//最终乘积

                G = 6;//底数
                GG = 300f;//根指数相成为对数
                H = 4;//偏移量
                HH = 0.2f;//最终乘积
                I = 6;//底数
                II = 350f;//根指数相成为对数
                J = 4;//偏移量
                JJ = 0.2f;//最终乘积
                K = 6;//底数
                KK = 150f;//根指数相成为对数
                L = 10;//偏移量
                LL = 0.2f;//最终乘积
                M = 6;//底数
                MM = 200f;//根指数相成为对数
                N = 7;//偏移量
                NN = 0.2f;//最终乘积
                O = 6;//底数
                OO = 1000f;//根指数相成为对数
                P = 4;//偏移量
                PP = 0.2f;//最终乘积
                QQ = 270f;//根指数相成为对数
                S = 5;//偏移量
                SS = 0.2f;//最终乘积
                U = 6;//底数
                UU = 270f;//根指数相成为对数
                V = 5;//偏移量
                VV = 0.2f;//最终乘积
                break;
		    case 1://武器 作战
                A = 6;//底数
		        AA=200f;//根指数相成为对数
		        B = 7;//偏移量
		        BB  = 0.2f;//最终乘积
		        C = 6;//底数
		        CC=200f;//根指数相成为对数
		        D=7;//偏移量
		        DD=0.2f;//最终乘积
		        E=6;//底数
		        EE=350f;//根指数相成为对数
		        F=4;//偏移量
		        FF=0.2f;//最终乘积
		        
		        G=6;//底数
		        GG=300f;//根指数相成为对数
		        H=4;//偏移量
		        HH=0.2f;//最终乘积
		        I=6;//底数
		        II=350f;//根指数相成为对数
		        J=4;//偏移量
		        JJ=0.2f;//最终乘积
		        K=6;//底数
		        KK=150f;//根指数相成为对数
		        L=10;//偏移量
		        LL=0.2f;//最终乘积
		        M=6;//底数
		        MM=200f;//根指数相成为对数
		        N=7;//偏移量
		        NN=0.2f;//最终乘积
		        O=6;//底数
		        OO=1000f;//根指数相成为对数
		        P=4;//偏移量
		        PP=0.2f;//最终乘积
		        QQ=270f;//根指数相成为对数
		        S=5;//偏移量
		        SS=0.2f;//最终乘积
		        U=6;//底数
		        UU=270f;//根指数相成为对数
		        V=5;//偏移量
		        VV=0.2f;//最终乘积
		        break;
		    case 2://鞋子 作战
                A = 6;//底数
                AA = 200f;//根指数相成为对数
                B = 7;//偏移量
                BB = 0.2f;//最终乘积
                C = 6;//底数
                CC = 200f;//根指数相成为对数
                D = 7;//偏移量
                DD = 0.2f;//最终乘积
                E = 6;//底数
                EE = 350f;//根指数相成为对数
                F = 4;//偏移量
                FF = 0.2f;//最终乘积

                G = 6;//底数
                GG = 300f;//根指数相成为对数
                H = 4;//偏移量
                HH = 0.2f;//最终乘积
                I = 6;//底数
                II = 350f;//根指数相成为对数
                J = 4;//偏移量
                JJ = 0.2f;//最终乘积
                K = 6;//底数
                KK = 150f;//根指数相成为对数
                L = 10;//偏移量
                LL = 0.2f;//最终乘积
                M = 6;//底数
                MM = 200f;//根指数相成为对数
                N = 7;//偏移量
                NN = 0.2f;//最终乘积
                O = 6;//底数
                OO = 1000f;//根指数相成为对数
                P = 4;//偏移量
                PP = 0.2f;//最终乘积
                QQ = 270f;//根指数相成为对数
                S = 5;//偏移量
                SS = 0.2f;//最终乘积
                U = 6;//底数
                UU = 270f;//根指数相成为对数
                V = 5;//偏移量
                VV = 0.2f;//最终乘积
                break;
		    case 3://鞋子 作战
                A = 6;//底数
                AA = 200f;//根指数相成为对数
                B = 7;//偏移量
                // Slots 3 and 4 use a final factor of 0.15 and slot 5 uses 0.1; all other slots
                // use 0.2.
                BB = 0.15f;//最终乘积
                C = 6;//底数
                CC = 200f;//根指数相成为对数
                D = 7;//偏移量
                DD = 0.15f;//最终乘积
                E = 6;//底数
                EE = 350f;//根指数相成为对数
                F = 4;//偏移量
                FF = 0.15f;//最终乘积

                G = 6;//底数
                GG = 300f;//根指数相成为对数
                H = 4;//偏移量
                HH = 0.15f;//最终乘积
                I = 6;//底数
                II = 350f;//根指数相成为对数
                J = 4;//偏移量
                JJ = 0.15f;//最终乘积
                K = 6;//底数
                KK = 150f;//根指数相成为对数
                L = 10;//偏移量
                LL = 0.15f;//最终乘积
                M = 6;//底数
                MM = 200f;//根指数相成为对数
                N = 7;//偏移量
                NN = 0.15f;//最终乘积
                O = 6;//底数
                OO = 1000f;//根指数相成为对数
                P = 4;//偏移量
                PP = 0.15f;//最终乘积
                QQ = 270f;//根指数相成为对数
                S = 5;//偏移量
                SS = 0.15f;//最终乘积
                U = 6;//底数
                UU = 270f;//根指数相成为对数
                V = 5;//偏移量
                VV = 0.15f;//最终乘积
                break;
		    case 4://裤子 作战
                A = 6;//底数
                AA = 200f;//根指数相成为对数
                B = 7;//偏移量
                BB = 0.15f;//最终乘积
                C = 6;//底数
                CC = 200f;//根指数相成为对数
                D = 7;//偏移量
                DD = 0.15f;//最终乘积
                E = 6;//底数
                EE = 350f;//根指数相成为对数
                F = 4;//偏移量
                FF = 0.15f;//最终乘积

                G = 6;//底数
                GG = 300f;//根指数相成为对数
                H = 4;//偏移量
                HH = 0.15f;//最终乘积
                I = 6;//底数
                II = 350f;//根指数相成为对数
                J = 4;//偏移量
                JJ = 0.15f;//最终乘积
                K = 6;//底数
                KK = 150f;//根指数相成为对数
                L = 10;//偏移量
                LL = 0.15f;//最终乘积
                M = 6;//底数
                MM = 200f;//根指数相成为对数
                N = 7;//偏移量
                NN = 0.15f;//最终乘积
                O = 6;//底数
                OO = 1000f;//根指数相成为对数
                P = 4;//偏移量
                PP = 0.15f;//最终乘积
                QQ = 270f;//根指数相成为对数
                S = 5;//偏移量
                SS = 0.15f;//最终乘积
                U = 6;//底数
                UU = 270f;//根指数相成为对数
                V = 5;//偏移量
                VV = 0.15f;//最终乘积
                break;
		    case 5://腰带 作战
                A = 6;//底数
                AA = 200f;//根指数相成为对数
                B = 7;//偏移量
                BB = 0.1f;//最终乘积
                C = 6;//底数
                CC = 200f;//根指数相成为对数
                D = 7;//偏移量
                DD = 0.1f;//最终乘积
                E = 6;//底数
                EE = 350f;//根指数相成为对数
                F = 4;//偏移量
                FF = 0.1f;//最终乘积

                G = 6;//底数
                GG = 300f;//根指数相成为对数
                H = 4;//偏移量
                HH = 0.1f;//最终乘积
                I = 6;//底数
                II = 350f;//根指数相成为对数
                J = 4;//偏移量
                JJ = 0.1f;//最终乘积
                K = 6;//底数
                KK = 150f;//根指数相成为对数
                L = 10;//偏移量
                LL = 0.1f;//最终乘积
                M = 6;//底数
                MM = 200f;//根指数相成为对数
                N = 7;//偏移量
                NN = 0.1f;//最终乘积
                O = 6;//底数
                OO = 1000f;//根指数相成为对数
                P = 4;//偏移量
                PP = 0.1f;//最终乘积
                QQ = 270f;//根指数相成为对数
                S = 5;//偏移量
                SS = 0.1f;//最终乘积
                U = 6;//底数
                UU = 270f;//根指数相成为对数
                V = 5;//偏移量
                VV = 0.1f;//最终乘积
                break;
		    case 6://王饰 作战
                A = 6;//底数
                AA = 200f;//根指数相成为对数
                B = 7;//偏移量
                BB = 0.2f;//最终乘积
                C = 6;//底数
                CC = 200f;//根指数相成为对数
                D = 7;//偏移量
                DD = 0.2f;//最终乘积
                E = 6;//底数
                EE = 350f;//根指数相成为对数
                F = 4;//偏移量
                FF = 0.2f;//最终乘积

                G = 6;//底数
                GG = 300f;//根指数相成为对数
                H = 4;//偏移量
                HH = 0.2f;//最终乘积
                I = 6;//底数
                II = 350f;//根指数相成为对数
                J = 4;//偏移量
                JJ = 0.2f;//最终乘积
                K = 6;//底数
                KK = 150f;//根指数相成为对数
                L = 10;//偏移量
                LL = 0.2f;//最终乘积
                M = 6;//底数
                MM = 200f;//根指数相成为对数
                N = 7;//偏移量
                NN = 0.2f;//最终乘积
                O = 6;//底数
                OO = 1000f;//根指数相成为对数
                P = 4;//偏移量
                PP = 0.2f;//最终乘积
                QQ = 270f;//根指数相成为对数
                S = 5;//偏移量
                SS = 0.2f;//最终乘积
                U = 6;//底数
                UU = 270f;//根指数相成为对数
                V = 5;//偏移量
                VV = 0.2f;//最终乘积
                break;
        }
        // Each stat is round((base^(level/divisor) + offset) × socket × factor). Example: power
        // with level 200 and byteSock1 = 10 gives 6^1 = 6, then (6+7) × 10 × 0.2 = 26.
        float tempCache = 0;

        //力量
        tempCache = Mathf.Pow(A, (equipLevel / AA));//根*
        power = Mathf.Round((tempCache + B) * cmd_gr_iteminf.byteSock1 * BB);//根指数

        Attr.Add("power", power);


        tempCache = Mathf.Pow(C, (equipLevel / CC));//根*
        brains = Mathf.Round((tempCache + D) * cmd_gr_iteminf.byteSock2 * DD);//根指数

        Attr.Add("brains", brains);
        ////脑力
        tempCache = Mathf.Pow(E, (equipLevel / EE));//根*
        critical = Mathf.Round((tempCache + F) * cmd_gr_iteminf.byteSock3 * FF);//根指数

        Attr.Add("critical", critical);

        ////体质
        tempCache = Mathf.Pow(G, (equipLevel / GG));//根*
        agile = Mathf.Round((tempCache + H) * cmd_gr_iteminf.byteSock4 * HH);//根指数

        Attr.Add("agile", agile);

        ////敏捷
        tempCache = Mathf.Pow(I, (equipLevel / II));//根*
        hit = Mathf.Round((tempCache + J) * cmd_gr_iteminf.byteSock5 * JJ);//根指数

        Attr.Add("hit", hit);


        ////命中
        tempCache = Mathf.Pow(K, (equipLevel / KK));//根*
        armor = Mathf.Round((tempCache + L) * cmd_gr_iteminf.byteSock6 * LL);//根指数

        Attr.Add("armor", armor);

        ////护甲
        tempCache = Mathf.Pow(M, (equipLevel / MM));//根*
        dodge = Mathf.Round((tempCache + N) * cmd_gr_iteminf.byteSock7 * NN);//根指数

        Attr.Add("dodge", dodge);

        ////闪避
        tempCache = Mathf.Pow(O, (equipLevel / OO));//根*
        endurance = Mathf.Round((tempCache + P) * cmd_gr_iteminf.byteSock8 * PP);//根指数

        Attr.Add("endurance", endurance);

        ////耐久

        tempCache = Mathf.Pow(U, (equipLevel / QQ));//根*
        pvpstrenght = Mathf.Round((tempCache + S) * cmd_gr_iteminf.byteSock9 * SS);//根指数

        Attr.Add("pvpstrenght", pvpstrenght);

        ////pvp力量

        tempCache = Mathf.Pow(U, (equipLevel / UU));//根*
        pvptenacity = Mathf.Round((tempCache + V) * cmd_gr_iteminf.byteSock10 * VV);//根指数

        // Keys are added once each, and a new table is made on every call, so Add never meets a
        // duplicate key.
        Attr.Add("pvptenacity", pvptenacity);
     
        return Attr;
    }
}
