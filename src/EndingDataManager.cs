/*
 * Holds the game's ending catalogue as one static list of mEndingData records built in code. Each
 * record pairs a lookup number with a title, a scripted message, a hint, a character image path
 * and three flags. Callers fetch a record either by that number or by a GameDefine.MorphStatus.
 * The MorphStatus is converted with ToEndingId and passed to the numeric lookup, so both paths
 * share one search and one error log. After the list is built the lookup methods only read it, and
 * a miss is logged and returned as null for the caller to handle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The catalogue list is a static readonly field filled when the class is first used. readonly
/// fixes only the reference, so List methods and the records' public fields stay writable, and any
/// change shows in every later lookup. Id runs 0 to 46 in list order, while EndingId is the search
/// key: PROLOUGE_ID (999) for the prologue, and values such as 0, 2, 10, 100 or 712 for the rest.
/// Each image argument is "c" plus the EndingId in three digits, so EndingId 10 uses "c010". Each
/// title after the prologue starts with "ED." plus the Id in three digits.
/// </summary>
public static class EndingDataManager
{
    // プロローグの番号
    public const int PROLOUGE_ID = 999;

    /// <summary>
    /// エンディングの一覧
    /// </summary>
    public static readonly List<mEndingData> mEndingDataTable = new List<mEndingData>()
    {
        new mEndingData(0, PROLOUGE_ID,
            "プロローグ",
            "これが噂の小屋？<wait=0.25>\nなにやら大金がもらえるチャンスがあるとか…<wait=0.25>\n\n\n恐る恐る中へ入ると、"+
            "<color=red>変なうさぎが私を出迎えた。</color><wait=0.25>\n\n"+
           "「いらっしゃいませ、<wait=0.25>\n出演希望の方ですね？<wait=0.25>\n運が良ければ一攫千金！<wait=0.25>\n不思議なルーレットショーへようこそ！！"+
           "<wait=0.25>\nもし失敗しても命を落としたりしませんので、<wait=0.25>\nぜひ頑張ってくださいね！」"+
           "<wait=0.25>\n\nこうして私は『楽しい』ショーに出演することになった…",
           "初めてゲームを遊ぶ",
           "c999",false,false,false),
           
        new mEndingData(1, 0, "ED.001 ホワイトキック",
						 "「おや、"+
						 "<wait=0.25>\nもうお帰りですか」<wait=0.25>\n\n"+
						 "うさぎが話しかけてくる。<wait=0.25>\n\n"+
						 "「はぁ、"+
						 "<wait=0.25>\nまぁいいですけどね。"+
						 "<wait=0.25>\nはいこれ賞金です。」<wait=0.25>\n\n"+
						 "少し不満そうにお金を差し出すうさぎ。<wait=0.25>\n\n"+
						 "「もう少しこう、"+
						 "<wait=0.25>\n盛り上がりとか……"+
						 "<wait=0.25>\n取れ高とか……」"+
						 "<wait=0.25>\n\n"+
						 "うさぎはぶつぶつと呟きながら去っていった。",
						 "人間",
						 "c000",false,false,false),
						 
        new mEndingData(2, 2, "ED.002 その他大勢",
						 "「お疲れ様でした。こちら賞金です。"+
						 "<wait=0.25>\nえ～っと、"+
						 "<wait=0.25>\nお名前は、"+
						 "<wait=0.25>\nと…」"+
						 "<wait=0.25>\n\n"+
						 "名前<wait=0.25>…<wait=0.25>…<wait=0.25>…？<wait=0.25>\n\n"+
						 "「あ、"+
						 "<wait=0.25>\nいえいえ、"+
						 "<wait=0.25>\n大丈夫です。"+
						 "<wait=0.25>\nこちらの話です。」"+
						 "<wait=0.25>\n\n"+
						 "う～ん？<wait=0.25>\n\n"+
						 "よくわかりませんが、"+
						 "<wait=0.25>\nどうやら問題はないようですね。"+
						 "<wait=0.25>\n賞金をもらいましたので、"+
						 "<wait=0.25>\n早く帰宅しましょう。"+
						 "<wait=0.25>\n\n"+
						 "「……モブの生活を、"+
						 "<wait=0.25>\nどうぞお楽しみください…」",
						 "人間\n無個性化",
						 "c002",false,false,false),
						 
				new mEndingData(3, 10, "ED.003 マジカル☆フィギュア",
						 "「お疲れ様でした。こちら賞金です。」<wait=0.25>\n\n"+
						 "なにこのポーズ…！"+
						 "<wait=0.25>\nこの服……！？"+
						 "<wait=0.25>\n\n"+
						 "なんとか体を動かそうとするけど、"+
						 "<wait=0.25>\nツルツルの肌になった体はピクリとも動かない。<wait=0.25>\n\n"+
						 "「そのお体ではご帰宅も難しいでしょう。"+
						 "<wait=0.25>\nちょうどホールのほうが寂しかったので、"+
						 "<wait=0.25>\nそちらでお飾りしてもよろしいですか？」"+
						 "<wait=0.25>\n\n"+
						 "返事すらできない私は、"+
						 "<wait=0.25>\n張り付いた笑顔とかわいいポーズのまま、"+
						 "<wait=0.25>\nただ運ばれるしかできなかった…",
						 "人間\n状態変化",
						 "c010",false,false,false),
						 
				new mEndingData(4, 12, "ED.004 ファッションリーダー",
						 "「次のシーズンはこの服を着せておいて。"+
						 "<wait=0.25>\nそっちはこれで…」"+
						 "<wait=0.25>\n\n"+
						 "服を替えられて、"+
						 "<wait=0.25>\nショーウィンドウに並べられる。<wait=0.25>\n"+
						 "ポーズもばっちり決まったところに、"+
						 "<wait=0.25>\n一匹のうさぎが近づいてきた。"+
						 "<wait=0.25>\n\n"+
						 "「お久しぶりです。"+
						 "<wait=0.25>\n様子を見に来たのですが、"+
						 "<wait=0.25>\n楽しんでいただいているようでなによりです。"+
						 "<wait=0.25>\nもし次の機会があれば、"+
						 "<wait=0.25>\nぜひよろしくお願いします…」<wait=0.25>\n\n"+
						 "動くことの無い、"+
						 "<wait=0.25>\nただのマネキンにそう言い残して、"+
						 "<wait=0.25>\nうさぎはどこかへ消えていった。",
						 "人間\n状態変化\n無個性化",
						 "c012",false,false,false),
						 
				new mEndingData(5, 100, "ED.005 余計なお世話",
						 "「お疲れ様でした。こちら賞金です。」"+
						 "<wait=0.25>\n\nお金はいいからもとに戻すにゃ！"+
						 "<wait=0.25>\n\n…"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\nにゃ？"+
						 "<wait=0.25>\n\n"+
						 "「あぁ、"+
						 "<wait=0.25>\n今回は特別にサービスいたしました。"+
						 "<wait=0.25>\nどうです、"+
						 "<wait=0.25>\nかわいい話し方でしょう。」"+
						 "<wait=0.25>\n\n"+
						 "ふざけるにゃ！"+
						 "<wait=0.25>\nただでさえこんにゃ体にゃのに、"+
						 "<wait=0.25>\nこれじゃ会話もままにゃらにゃいじゃにゃいか……！"+
						 "<wait=0.25>\n\nままにゃっ！"+
						 "<wait=0.25>\nにゃらにゃいっ…！"+
						 "<wait=0.25>\n\nあぁもう！"+
						 "<wait=0.25>\nにゃんとかするにゃ！！！！",
						 "ねこ",
						 "c100",false,false,false),
						 
				new mEndingData(6, 101, "ED.006 猫生謳歌",
						 "ショーが終わって毛づくろいをしてたら、"+
						 "<wait=0.25>\nステージのほうからうさぎが近づいてきた。"+
						 "<wait=0.25>\n\n"+
						 "「お疲れ様でした。こちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "わぁい、"+
						 "<wait=0.25>\n猫に小判っていうけど、"+
						 "<wait=0.25>\nアタシはお金が欲しいから普通に嬉しい。"+
						 "<wait=0.25>\n\n"+
						 "よーし、"+
						 "<wait=0.25>\n今日は奮発して高級な猫缶を買おうっと。"+
						 "<wait=0.25>\nあとは爪とぎも新調したいし、"+
						 "<wait=0.25>\n気になるおもちゃもたくさん出てたっけ。"+
						 "<wait=0.25>\nどれを買おうか、"+
						 "<wait=0.25>\nもう今からワクワクが止まらない！",
						 "ねこ\n精神変化",
						 "c101",false,false,false),
						 
				new mEndingData(7, 102, "ED.007 気分屋上々",
						 "ふぁ～、"+
						 "<wait=0.25>\n眠いなぁ。"+
						 "<wait=0.25>\n\n"+
						 "大きく伸びをしてると、"+
						 "<wait=0.25>\nうさぎが近づいてきた。"+
						 "<wait=0.25>\n\n"+
						 "「お疲れ様で…」"+
						 "<wait=0.25>\n\n"+
						 "面倒なのはいやなので、"+
						 "<wait=0.25>\nにげちゃえ。"+
						 "<wait=0.25>\n\n"+
						 "ちょうど窓があいているので、"+
						 "<wait=0.25>\nあそこから外に出よう。"+
						 "<wait=0.25>\n\n"+
						 "軽くひとっとびで窓を超えて、"+
						 "<wait=0.25>\nきれいに着地。"+
						 "<wait=0.25>\nと、"+
						 "<wait=0.25>\n同時に大きなあくびがでる。"+
						 "<wait=0.25>\n\n"+
						 "さて、"+
						 "<wait=0.25>\nどこか落ち着いて寝られるところはないかな……",
						 "ねこ\n無個性化",
						 "c102",false,false,false),
						 
				new mEndingData(8, 110, "ED.008 看板娘",
						 "腕が下がらない…<wait=0.25>\nこれって、"+
						 "<wait=0.25>\n招き猫になってる…！？"+
						 "<wait=0.25>\n\n"+
						 "「お疲れ様でした。こちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "うさぎが話しかけてくるが、"+
						 "<wait=0.25>\nそれどころじゃない…"+
						 "<wait=0.25>\n\n"+
						 "「そういえば。"+
						 "<wait=0.25>\n知り合いの店から相談されているんですが…"+
						 "<wait=0.25>\nいかがでしょうか、"+
						 "<wait=0.25>\nアルバイトしてみませんか？"+
						 "<wait=0.25>\n立っているだけで結構なんですが。」"+
						 "<wait=0.25>\n\n"+
						 "それって、"+
						 "<wait=0.25>\n店先に飾られろってことでしょ…"+
						 "<wait=0.25>\nでも他にできることもないし……",
						 "ねこ\n状態変化",
						 "c110",false,false,false),
						 
				new mEndingData(9, 111, "ED.009 千客万来",
						 "「お疲れ様でした。こちら賞金です。"+
						 "<wait=0.25>\nえっと、"+
						 "<wait=0.25>\n左手が挙がってると人を招くんでしたっけ？」"+
						 "<wait=0.25>\n\n"+
						 "そうなの。"+
						 "<wait=0.25>\n私は左手を挙げてるから、"+
						 "<wait=0.25>\n人を招くの。"+
						 "<wait=0.25>\nそこらへんのまがい物と違って、"+
						 "<wait=0.25>\n私の力は本物なの。"+
						 "<wait=0.25>\n\n"+
						 "「ショーはたくさんの人に来てほしいですからねぇ。"+
						 "<wait=0.25>\n受付にでも飾っておきましょうか。」"+
						 "<wait=0.25>\n\n"+
						 "まかせるの！"+
						 "<wait=0.25>\n私がいれば超満員間違いなしなの！！",
						 "ねこ\n状態変化\n精神変化",
						 "c111",false,false,false),
						 
				new mEndingData(10, 112, "ED.010 しあわせのつぼ",
						 "今日もキュッキュッと体を磨かれる。"+
						 "<wait=0.25>\n\n"+
						 "「いかがですか、"+
						 "<wait=0.25>\nこの場所には慣れましたか？」"+
						 "<wait=0.25>\n\n"+
						 "慣れるとか慣れないとかはよくわからないけど、"+
						 "<wait=0.25>\nこうやってきれいに飾られるのはとても幸せなことだと思う。"+
						 "<wait=0.25>\n骨董品の中には、"+
						 "<wait=0.25>\n暗いところで埃をかぶったままになっているのもあるらしいから。"+
						 "<wait=0.25>\n\n"+
						 "元の棚に戻されて、"+
						 "<wait=0.25>\nまたのんびりとした一日が始まる…",
						 "ねこ\n状態変化\n無個性化",
						 "c112",false,false,false),
						 
				new mEndingData(11, 200, "ED.011 抗えない本能",
						 "はぁ…"+
						 "<wait=0.25>\nこんな体…"+
						 "<wait=0.25>\nこれからどうしよう…"+
						 "<wait=0.25>\n\n"+
						 "毛むくじゃらの体をよじって確認していると、"+
						 "<wait=0.25>\n何か動くものが目に入った。"+
						 "<wait=0.25>\n\n"+
						 "反射的に捕まえようとするが、"+
						 "<wait=0.25>\nそれはすぐに逃げていく。"+
						 "<wait=0.25>\n\n"+
						 "まて！"+
						 "<wait=0.25>\nにげるな！"+
						 "<wait=0.25>\nまて！"+
						 "<wait=0.25>\n\n"+
						 "「おやおや、"+
						 "<wait=0.25>\n尻尾を追いかけて、"+
						 "<wait=0.25>\n犬になりきってますね。」"+
						 "<wait=0.25>\n\n"+
						 "うさぎの声でハッと我に返る。"+
						 "<wait=0.25>\n私今、"+
						 "<wait=0.25>\n自分の尻尾を追いかけて…？"+
						 "<wait=0.25>\nこれじゃほんとに犬じゃない！！"+
						 "<wait=0.25>\n\n"+
						 "暑くてハッハッと舌を出していたことにも気づき、"+
						 "<wait=0.25>\n私は肉球のついた前足で顔を覆った…",
						 "いぬ",
						 "c200",false,false,false),
						 
				new mEndingData(12, 201, "ED.012 なでぐるい",
						 "「お疲れ様でした。こちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "お金をもらったことがうれしくて、"+
						 "<wait=0.25>\nぼくはしっぽを揺らす。"+
						 "<wait=0.25>\n\n"+
						 "「うれしそうですねぇ。"+
						 "<wait=0.25>\nついでに撫でて差し上げましょうか？」"+
						 "<wait=0.25>\n\n"+
						 "それをきいてぼくの体はとっさに『おすわり』のポーズをとる。"+
						 "<wait=0.25>\n\n"+
						 "「おぉ、"+
						 "<wait=0.25>\nよしよし。」"+
						 "<wait=0.25>\n\n"+
						 "尻尾がちぎれそうなほどぶんぶんと揺れてる。"+
						 "<wait=0.25>\nぼくはおなかもなでてもらおうと、"+
						 "<wait=0.25>\nごろんと床に寝転がった。"+
						 "<wait=0.25>\nあたまもいいけど、"+
						 "<wait=0.25>\nやっぱりおなかをなでてもらうのが一番すき！",
						 "いぬ\n精神変化",
						 "c201",false,false,false),
						 
				new mEndingData(13, 202, "ED.013 忠犬",
						 "「お疲れ様でした。こちら賞金…」<wait=0.25>\n\n"+
						 "ごほうび？"+
						 "<wait=0.25>\nごほうび？"+
						 "<wait=0.25>\n\n"+
						 "「…こちらのほうがよさそうですね。"+
		 				 "<wait=0.25>\nはい、"+
		 				 "<wait=0.25>\nご褒美のジャーキーですよ」"+
						 "<wait=0.25>\n\n"+
						 "ごほうび！"+
						 "<wait=0.25>\nごしゅじん！"+
						 "<wait=0.25>\n\n"+
						 "「まて！」"+
						 "<wait=0.25>\n\n"+
						 "！！<wait=0.25> ！<wait=0.25> まつ<wait=0.25> まつ<wait=0.25> … <wait=0.25>… <wait=0.25>…"+
						 "<wait=0.25>\n\n"+
						 "「…よし！」"+
						 "<wait=0.25>\n\n"+
						 "よしだ！"+
						 "<wait=0.25>\nたべる！！"+
						 "<wait=0.25>\nおいしい！！"+
						 "<wait=0.25>\n\n"+
						 "「よしよし、"+
						 "<wait=0.25>\nいい子ですね。」"+
						 "<wait=0.25>\n\n"+
						 "なでられた！"+
						 "<wait=0.25>\nほめられた！"+
						 "<wait=0.25>\nうれしい！"+
						 "<wait=0.25>\nすき！"+
						 "<wait=0.25>\nごしゅじん！！！！！",
						 "いぬ\n無個性化",
						 "c202",false,false,false),
						 
				new mEndingData(14, 210, "ED.014 中の人など",
						 "なにこの格好…"+
						 "<wait=0.25>\nこんなの脱いで…<wait=0.25>\n\n"+
						 "え？"+
						 "<wait=0.25>\n空っぽ…<wait=0.25>\n！？"+
						 "<wait=0.25>\n\n"+
						 "「あぁ、"+
						 "<wait=0.25>\nあなたは着ぐるみになったんですからね。"+
						 "<wait=0.25>\n当然中身なんてありませんよ。」"+
						 "<wait=0.25>\n\n"+
						 "こんな、"+
						 "<wait=0.25>\nいったいどうなってるの・・・！？"+
						 "<wait=0.25>\n\n"+
						 "「もちろん、"+
						 "<wait=0.25>\n中に人を入れることもできますので、"+
						 "<wait=0.25>\nご家族やご友人をお誘いしてはいかがでしょう。」"+
						 "<wait=0.25>\n\n"+
						 "そんなことするわけないじゃない！"+
						 "<wait=0.25>\nそんな…"+
						 "<wait=0.25>\n中に人なんて…<wait=0.25>\n"+
						 "人なんて……"+
						 "<wait=0.25>\n\n"+
						 "なんて…<wait=0.25>\n"+
						 "すてきなんだろう…",
						 "いぬ\n状態変化",
						 "c210",false,false,false),
						 
				new mEndingData(15, 211, "ED.015 なりきり着ぐるみ",
						 "「お疲れ様でした。こちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "わたしは賞金を受け取ると、"+
						 "<wait=0.25>\nできるかぎりのかわいいポーズで「うれしい」を伝える。"+
						 "<wait=0.25>\n\n"+
						 "着ぐるみは喋らないから、"+
						 "<wait=0.25>\n体全体で感情を表すの。"+
						 "<wait=0.25>\nだけど、"+
						 "<wait=0.25>\nかわいくみせるのって意外と難しい。"+
						 "<wait=0.25>\nコツはちょっと大げさに体を動かすことと、"+
						 "<wait=0.25>\n手を顔の近くで動かすこと。"+
						 "<wait=0.25>\n\n"+
						 "「喜んでいただけて何よりです。"+
						 "<wait=0.25>\nまたのご挑戦お待ちしております」"+
						 "<wait=0.25>\n\n"+
						 "やった！"+
						 "<wait=0.25>\nうまく伝わったみたい。"+
						 "<wait=0.25>\nじゃあかえろっと。"+
						 "<wait=0.25>\n\n"+
						 "わたしはかわいく手を振りながら、"+
						 "<wait=0.25>\n出口をめざした。",
						 "いぬ\n状態変化\n精神変化",
						 "c211",false,false,false),
						 
				new mEndingData(16, 212, "ED.016 漂白剤入り",
						 "「お疲れ様でした。こちら賞金です。"+
						 "<wait=0.25>\nおや、"+
						 "<wait=0.25>\n少し汚れがついていますね。"+
						 "<wait=0.25>\nよければ洗濯していかれますか？」"+
						 "<wait=0.25>\n\n"+
						 "汚れているんなら～"+
						 "<wait=0.25>\n洗っても～"+
						 "<wait=0.25>\nだいじょ～ぶ～。"+
						 "<wait=0.25>\nそんなこと～"+
						 "<wait=0.25>\nわざわざ聞かなくたって～"+
						 "<wait=0.25>\nすきにしていいよ～。"+
						 "<wait=0.25>\n\n"+
						 "「おまかせコースでいいですかね。"+
						 "<wait=0.25>\nよいしょ。」"+
						 "<wait=0.25>\n\n"+
						 "あ～"+
						 "<wait=0.25>\n水にもまれて～"+
						 "<wait=0.25>\n汚れが落ちてく～<wait=0.25>\n"+
						 "きれいになって～"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\nなんだかちょっとずつ～"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\n意識も遠く～"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\nあ～…"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\nあ～…"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\n…",
						 "いぬ\n状態変化\n無個性化",
						 "c212",false,false,false),
						 
				new mEndingData(17, 300, "ED.017 魅惑のしっぽ",
						 "そんな、"+
						 "<wait=0.25>\nきつねになるなんて…"+
						 "<wait=0.25>\nこんなしっぽまでついて…"+
						 "<wait=0.25>\nこのしっぽ…"+
						 "<wait=0.25>\nふさふさで気持ちいい……"+
						 "<wait=0.25>\nもふもふ"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\n\n"+

						 "はっ！"+
						 "<wait=0.25>\n我を忘れて楽しんでしまった…！"+
						 "<wait=0.25>\n誰にも見られてないよね…？"+
						 "<wait=0.25>\n\n"+
						 "顔を真っ赤にしてまわりを見渡すと、"+
						 "<wait=0.25>\nうさぎが優しく微笑みながらこちらを見ていた。"+
						 "<wait=0.25>\n\n"+
						 "「お疲れ様でした。こちら賞金です。"+
						 "<wait=0.25>\nふふふ、"+
						 "<wait=0.25>\n楽しんでいただているようで、"+
						 "<wait=0.25>\nなによりです。」"+
						 "<wait=0.25>\n\n"+
						 "あああああああああ！！"+
						 "<wait=0.25>\n\n"+
						 "私は恥ずかしさのあまり、"+
						 "<wait=0.25>\nもどせと文句を言うのも忘れて、"+
						 "<wait=0.25>\nダッシュでその場を離れた。",           
						 "きつね",
						 "c300",false,false,false),
						
				new mEndingData(18, 301, "ED.018 方言っ狐(こ)",
						 "「お疲れ様でした。こちら賞金です。」<wait=0.25>\n\n"+
						 "いやぁ～、"+
						 "<wait=0.25>\nうさぎはんはちっこい体でチョコチョコ動いてて、"+
						 "<wait=0.25>\nほんまにかいらしいなぁ。<wait=0.25>\n\n"+
						 "さて、"+
						 "<wait=0.25>\nうちもえらい疲れたさかい、"+
						 "<wait=0.25>\nそろそろ帰ろかなぁ。<wait=0.25>\n\n"+
						 "「お帰りですか？"+
						 "<wait=0.25>\n出口はあちらです。」"+
						 "<wait=0.25>\n\n"+
						 "こらどうも、"+
						 "<wait=0.25>\nご丁寧におおきに。"+
						 "<wait=0.25>\nご苦労さんです。"+
						 "<wait=0.25>\nほな。<wait=0.25>\n\n"+
						 "「…"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\n特に設定してないんですが、"+
						 "<wait=0.25>\nなんであんな方言になったんでしょうか…？」",
						 "きつね\n精神変化",
						 "c301",false,false,false),

						 
				new mEndingData(19, 302, "ED.019 ゲットだぜ！",
						 "くんくん…"+
						 "<wait=0.25>\nこの匂いは……"+
						 "<wait=0.25>\n\nバレないように低い体勢を取る。"+
						 "<wait=0.25>\n\n"+
						 "「お疲れさまでした。こちら賞金…<wait=0.25>\n"+
						 "うわっ！」"+
						 "<wait=0.25>\n\n"+
						 "思い切りとびかかったけど、"+
						 "<wait=0.25>\nギリギリで避けられた。"+
						 "<wait=0.25>\n\n"+
						 "「よいしょ、"+
						 "<wait=0.25>\n危ないですよ。」"+
						 "<wait=0.25>\n\n"+
						 "つかまった！"+
						 "<wait=0.25>\nくそぅ！！"+
						 "<wait=0.25>\nはなせ！"+
						 "<wait=0.25>\n\n"+
						 "「そんな暴れないでください。"+
						 "<wait=0.25>\nこれ差し上げますから。」"+
						 "<wait=0.25>\n\n"+
						 "お肉だ！"+
						 "<wait=0.25>\n巣にもって帰って食べよう！"+
						 "<wait=0.25>\n\n"+
						 "「あ…"+
						 "<wait=0.25>\n行ってしまいましたね。"+
						 "<wait=0.25>\nお気をつけてー…」",
						 "きつね\n無個性化",
						 "c302",false,false,false),
						 
				new mEndingData(20, 310, "ED.020 石造りの体",
						 "体が…"+
						 "<wait=0.25>\n動かない……<wait=0.25>\n\n"+
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "賞金をもらったって動けないんじゃ仕方ない。<wait=0.25>\n\n"+
						 "「もちろん、"+
						 "<wait=0.25>\nお体はご自宅までお送りしますのでご安心ください。」"+
						 "<wait=0.25>\n\n"+
						 "いや、"+
						 "<wait=0.25>\nそういう問題じゃないんだけど。"+
						 "<wait=0.25>\n\n"+
						 "「あ、"+
						 "<wait=0.25>\n屋外にお送りした方がよろしいですか？"+
						 "<wait=0.25>\nお庭とか、"+
						 "<wait=0.25>\n公園なんてのも可能ですよ。」"+
						 "<wait=0.25>\n\n"+
						 "……もう観念するしかないみたい…"+
						 "<wait=0.25>\nすべてをあきらめた私は、"+
						 "<wait=0.25>\nただただ虚空を見つめる…",
						 "きつね\n状態変化",
						 "c310",false,false,false),
						 
				new mEndingData(21, 311, "ED.021 おきつね様",
						 "「これはこれは、"+
						 "<wait=0.25>\n立派な狛犬になりましたねぇ。」"+
						 "<wait=0.25>\n\n"+
						 "うむ、"+
						 "<wait=0.25>\nそうじゃろうそうじゃろう。"+
						 "<wait=0.25>\nわしは神に遣える身なので当然なのじゃ。"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\nところでお主、"+
						 "<wait=0.25>\nなかなか不身持ちなようじゃが、"+
						 "<wait=0.25>\nあまりオイタが過ぎると…<wait=0.25>\n\n"+
						 "「はい！"+
						 "<wait=0.25>\nどうもお疲れ様でした！"+
						 "<wait=0.25>\n御神社までお送りしますね！！！"+
						 "<wait=0.25>\n\n"+
						 "ふぅ…"+
						 "<wait=0.25>\nこの変化は今後使わないようにしましょう…」",
						 "きつね\n状態変化\n精神変化",
						 "c311",false,false,false),
						 
				new mEndingData(22, 312, "ED.022 路傍の岩",
						 "……………"+
						 "<wait=0.25>\n\n"+
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金、"+
						 "<wait=0.25>\n必要ですかね？」"+
						 "<wait=0.25>\n\n"+
						 "………別に………<wait=0.25>\n\n"+
						 "「どうやら不要のようですね。"+
						 "<wait=0.25>\nでは置き場所を移動させますね。」"+
						 "<wait=0.25>\n\n"+
						 "……ん………"+
						 "<wait=0.25>\n\n"+
						 "ゴンッ！！"+
						 "<wait=0.25>\n\n"+
						 "「おっと、"+
						 "<wait=0.25>\nすみません、"+
						 "<wait=0.25>\n手が滑りました。」"+
						 "<wait=0.25>\n\n"+
						 "……痛………",
						 "きつね\n状態変化\n無個性化",
						 "c312",false,false,false),						 
						 
				new mEndingData(23, 400, "ED.023 ヘッドハンティング",
						 "「お疲れ様でした。こちら賞金です。」<wait=0.25>\n\n"+
						 "賞金よりも、"+
						 "<wait=0.25>\nもとに戻してくれたりは…"+
						 "<wait=0.25>\nしないよね？"+
						 "<wait=0.25>\n\n"+
						 "「うーん、"+
						 "<wait=0.25>\nそういう約束ですからねぇ。"+
						 "<wait=0.25>\nまぁまぁ、"+
						 "<wait=0.25>\nうさぎの生活もなかなかいいものですよ。"+
						 "<wait=0.25>\nそうだ、"+
						 "<wait=0.25>\nもしよろしければここで働きませんか？"+
						 "<wait=0.25>\nちょうど手が足りておりませんので…」"+
						 "<wait=0.25>\n\n"+
						 "私は長くなった耳をなでながら、"+
						 "<wait=0.25>\nこれからの人生…"+
						 "<wait=0.25>\n兎生について考えた…",
						 "うさぎ",
						 "c400",false,false,false),
						 
				new mEndingData(24, 401, "ED.024 誘惑",
						 "「お疲れ様でした。こちら賞金です。」<wait=0.25>\n\n"+
						 "あらら、"+
						 "<wait=0.25>\nどうもありがとなのです。"+
						 "<wait=0.25>\nおにーさん、"+
						 "<wait=0.25>\nかっこいいですね。"+
						 "<wait=0.25>\n特別に、"+
						 "<wait=0.25>\nわたしの彼氏にしてあげますです！"+
						 "<wait=0.25>\n\n"+
						 "「あ、"+
						 "<wait=0.25>\nいえ…"+
						 "<wait=0.25>\n遠慮しておきます。」"+
						 "<wait=0.25>\n\n"+
						 "照れなくてもいいのです！"+
						 "<wait=0.25>\nおうちに招待するのです！"+
						 "<wait=0.25>\n\n"+
						 "「ほんとに大丈夫ですから！"+
						 "<wait=0.25>\nお帰りはあちらですので！"+
						 "<wait=0.25>\nお疲れ様でした！！！」"+
						 "<wait=0.25>\n\n"+
						 "あ！"+
						 "<wait=0.25>\nおにーさん！！！"+
						 "<wait=0.25>\nまつのです！！！！",
						 "うさぎ\n精神変化",
						 "c401",false,false,false),
						 
				new mEndingData(25, 402, "ED.025 となりの草はうまい",
						 "「お疲れ様でした。こちら賞金で…"+
						 "<wait=0.25>\nちょ、"+
						 "<wait=0.25>\nちょっと」"+
						 "<wait=0.25>\n\n"+
						 "ここからいいにおいがする。"+
						 "<wait=0.25>\nたべものがある。"+
						 "<wait=0.25>\n\n"+
						 "「う、"+
						 "<wait=0.25>\n仕方ないですねぇ。"+
						 "<wait=0.25>\nこれは私のおやつなんですが…"+
						 "<wait=0.25>\nはい、"+
						 "<wait=0.25>\nどうぞ。」"+
						 "<wait=0.25>\n\n"+
						 "このはっぱ、"+
						 "<wait=0.25>\nいい匂い。"+
						 "<wait=0.25>\nおいしい、"+
						 "<wait=0.25>\nおいしい。"+
						 "<wait=0.25>\n\n"+
						 "「はぁ、"+
						 "<wait=0.25>\n今日のおやつはちょっといいやつだったのに……」"+
						 "<wait=0.25>\n\n"+
						 "はっぱおいしい。",
						 "うさぎ\n無個性化",
						 "c402",false,false,false),
						 
				new mEndingData(26, 410, "ED.026 柔軟な思考",
						 "歩くと、"+
						 "<wait=0.25>\nぽてぽてと、"+
						 "<wait=0.25>\nやわらかい音がする。<wait=0.25>\n\n"+
						 "わたしはいま頭が綿で、"+
						 "<wait=0.25>\n綿がつまってるから、"+
						 "<wait=0.25>\nあんまり考えれないから、"+
						 "<wait=0.25>\n難しいことが考えられない。<wait=0.25>\n\n"+
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。"+
						 "<wait=0.25>\nまたの挑戦をお待ちしております。」"+
						 "<wait=0.25>\n\n"+
						 "うさぎがお金をくれて、"+
						 "<wait=0.25>\nわたしはお金をとりあえずもらって、"+
						 "<wait=0.25>\nお金はもらったらうれしい。<wait=0.25>\n\n"+
						 "わたしのこころがふわふわしてて、"+
						 "<wait=0.25>\nなんだかきもちいい。"+
						 "<wait=0.25>\nわたしはきもちいいなら、"+
						 "<wait=0.25>\nこのままでもべつに、"+
						 "<wait=0.25>\nきもちいいから、"+
						 "<wait=0.25>\nいいかなってわたしはおもう。",
						 "うさぎ\n状態変化",
						 "c410",false,false,false),
						 
		 		new mEndingData(27, 411, "ED.027 かわいいうさちゃん",
						 "「お疲れ様でした。こちら賞金です。"+
						 "<wait=0.25>\n随分と可愛らしくなりましたね。」"+
						 "<wait=0.25>\n\n"+
						 "ありがとう！"+
						 "<wait=0.25>\nわたしってかわいいでしょ！"+
						 "<wait=0.25>\nほら！"+
						 "<wait=0.25>\nこのおみみも、"+
						 "<wait=0.25>\nふわふわのおてても！"+
						 "<wait=0.25>\nぜ～んぶかわいいでしょ！！<wait=0.25>\n\n"+
						 "「おやおや、"+
						 "<wait=0.25>\nはしゃいでますね。"+
						 "<wait=0.25>\nえぇ、"+
						 "<wait=0.25>\nえぇ、"+
						 "<wait=0.25>\nとても可愛いですよ。」"+
						 "<wait=0.25>\n\n"+
						 "そうでしょ！"+
						 "<wait=0.25>\nうふふ！"+
						 "<wait=0.25>\nあしたも、"+
						 "<wait=0.25>\nそのつぎのひも、"+
						 "<wait=0.25>\nわたしはいつでも、"+
						 "<wait=0.25>\nずっとかわいいの！！",
						 "うさぎ\n状態変化\n精神変化",
						 "c411",false,false,false),
						 
		 		new mEndingData(28, 412, "ED.028 だめになるクッション",
						 "「お疲れさまでした。こちら…」"+
						 "<wait=0.25>\n\n"+
						 "そんなことより体を戻して！<wait=0.25>\n\n"+
						 "「おや、"+
						 "<wait=0.25>\nなかなか意思がお強いようですね。"+
						 "<wait=0.25>\nではちょっと失礼して…」<wait=0.25>\n\n"+
						 "え、"+
						 "<wait=0.25>\nちょっと、"+
						 "<wait=0.25>\n私に座ろうとしてる！？"+
						 "<wait=0.25>\nどんどんおしりが近づいて…"+
						 "<wait=0.25>\n\n<shake x=5 y=5>"+
						 "むぎゅーーー"+
						 "<wait=0.25>\n\n"+
						 "あぁぁぁ！<wait=0.25>\nからだがむぎゅ～っておしつぶされるの！！！"+
						 "<wait=0.25>\nすっごいうれしい！？！？"+
						 "<wait=0.25>\nなにこれなにこれ！？！？"+
						 "<wait=0.25>\nこんなの！！！"+
						 "<wait=0.25>\nもうなんでもいい！！！"+
						 "<wait=0.25>\nずっとこのままがいい！！！！"+
						 "<wait=0.25>\nしあわせすぎる！！！！"+
						 "<wait=0.25>\nあぁあぁ～"+
						 "<wait=0.25>\nぁ～……",
						 "うさぎ\n状態変化\n無個性化",
						 "c412",false,false,false),
						 
		 		new mEndingData(29, 500, "ED.029 ついカッとなって",
						 "「お疲れ様でした。こちら賞金ですが…"+
						 "<wait=0.25>\n袋に入れたほうがいいですかね。」"+
						 "<wait=0.25>\n\n"+
						 "いまの私の体は粘液で覆われている。"+
						 "<wait=0.25>\nよりによってカエルになるなんて…"+
						 "<wait=0.25>\n\n"+
						 "「はい、"+
						 "<wait=0.25>\nこちら袋に入れておきました。"+
						 "<wait=0.25>\nそういえばカエルの油は薬になるらしいですよ。"+
						 "<wait=0.25>\n一度試してみるのもいいかもしれませんね。」"+
						 "<wait=0.25>\n\n"+
						 "無責任に笑ううさぎを見て…"+
						 "<wait=0.25>\n\n<shake>"+
						 "私はこのヌルヌルの体で、"+
						 "<wait=0.25>\nうさぎを思い切り抱きしめてあげるのだった。</shake>",
						 "カエル",
						 "c500",false,false,false),
						 
		 		new mEndingData(30, 501, "ED.030 池ジョ",
						 "何事もなくショーを終えて少し休んでいるところに、"+
						 "<wait=0.25>\nウサギが近づいてきた。"+
						 "<wait=0.25>\n\n"+
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "私はゲコゲコと鳴きながら、"+
						 "<wait=0.25>\nお金を受け取る。<wait=0.25>\n\n"+
						 "陸でこんなに活動するのは久しぶりだし、"+
						 "<wait=0.25>\nショーの照明も相まって体が乾いてきている。"+
						 "<wait=0.25>\nできればどこかで水を浴びたいけれど……"+
						 "<wait=0.25>\nそういえば近くに池があったかな。"+
						 "<wait=0.25>\n帰りに寄っていこう。",
						 "カエル\n精神変化",
						 "c501",false,false,false),
						 
		 		new mEndingData(31, 502, "ED.031 雨にうたえば",
						 "どうやらやっと自由の身になったようだ。"+
						 "<wait=0.25>\nこんなところに用はないので、"+
						 "<wait=0.25>\n無視して出口に向かう。"+
						 "<wait=0.25>\n\n"+
						 "外に出ると雨が降っており、"+
						 "<wait=0.25>\n湿度の高い空気を吸って上機嫌になった。"+
						 "<wait=0.25>\n\n"+
						 "喉を鳴らしながらピョンピョンと飛び跳ね、"+
						 "<wait=0.25>\n天然のシャワーを思う存分浴びる。"+
						 "<wait=0.25>\n\n"+
						 "周りから聞こえる仲間たちの大合唱にあわせて、"+
						 "<wait=0.25>\n大きく鳴き声を上げた。",
						 "カエル\n無個性化",
						 "c502",false,false,false),
						 
		 		new mEndingData(32, 510, "ED.032 永遠にお金持ち",
						 "黄金になった私の体が、"+
						 "<wait=0.25>\nステージの照明を反射してキラリと輝く。"+
						 "<wait=0.25>\n\n"+
						 "こんな…"+
						 "<wait=0.25>\nカエルにされた上…"+
						 "<wait=0.25>\n体も動かせないなんて…<wait=0.25>\n\n"+
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。"+
						 "<wait=0.25>\n\n"+
						 "が、"+
						 "<wait=0.25>\n今はあなたの体のほうが、"+
						 "<wait=0.25>\n賞金よりもずっと高価かもしれませんね。」"+
						 "<wait=0.25>\n\n"+
						 "たしかに思ってた以上の金額になるとは思うけど、"+
						 "<wait=0.25>\nどれだけ価値があったって、"+
						 "<wait=0.25>\nこんなの意味ないじゃない……！！",
						 "カエル\n状態変化",
						 "c510",false,false,false),
						 
		 		new mEndingData(33, 511, "ED.033 ド黄金ガエル",
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金…"+
						 "<wait=0.25>\nはもういいですかね。」"+
						 "<wait=0.25>\n\n"+
						 "うむ、"+
						 "<wait=0.25>\n我の体は黄金なのだ。"+
						 "<wait=0.25>\nはした金など我には必要ない。<wait=0.25>\n\n"+
						 "この体の価値だけにあらず、"+
						 "<wait=0.25>\n我は"+
						 "<wait=0.25>\n『お金がかえる』"+
						 "<wait=0.25>\n『お客をむかえる』"+
						 "<wait=0.25>\nに通じるため、"+
						 "<wait=0.25>\nとても縁起がいいのだ。<wait=0.25>\n\n"+
						 "我を飾れば幸せを呼んでやろう。"+
						 "<wait=0.25>\n\n"+
						 "「さて、"+
						 "<wait=0.25>\nこちらは玄関にでも置きましょうかね。」"+
						 "<wait=0.25>\n\n"+
						 "うむうむ、"+
						 "<wait=0.25>\nそうだ、"+
						 "<wait=0.25>\n丁重に扱うがいい。"+
						 "<wait=0.25>\n毎日磨くのを忘れずにな。",
						 "カエル\n状態変化\n精神変化",
						 "c511",false,false,false),
						 
		 		new mEndingData(34, 512, "ED.034 金庫の主",
						 "「よいしょっと。"+
						 "<wait=0.25>\nここがいいですかね。」<wait=0.25>\n\n"+
						 "台車に乗せられて、"+
						 "<wait=0.25>\n金庫の前までやってきた。<wait=0.25>\n\n"+
						 "まぁ、"+
						 "<wait=0.25>\n金塊をむき出しで置いておくなんてふつうはしないよね。<wait=0.25>\n\n"+
						 "新しい住まいは思ったより狭くはないみたいで、"+
						 "<wait=0.25>\n入れられるときに体がぶつかることもなかった。<wait=0.25>\n\n"+
						 "その場でじっとしていると、"+
						 "<wait=0.25>\nうさぎが声をかけてきた。<wait=0.25>\n\n"+
						 "「何かあればお呼びくださいね。"+
						 "<wait=0.25>\nでは、"+
						 "<wait=0.25>\nごゆっくり…」",
						 "カエル\n状態変化\n無個性化",
						 "c512",false,false,false),
						 
		 		new mEndingData(35, 600, "ED.035 1頭様ご案内",
						 "足も手もひれになってしまったので、"+
						 "<wait=0.25>\n移動することはおろか満足に動くこともままならない。<wait=0.25>\n\n"+
						 "「おや、"+
						 "<wait=0.25>\n動きづらそうですね…"+
						 "<wait=0.25>\nよければいい水槽をご紹介いたしましょうか？」"+
						 "<wait=0.25>\n\n"+
						 "水槽？"+
						 "<wait=0.25>\nたしかに、"+
						 "<wait=0.25>\nこの体で家に帰ってもどうしようもないかも…<wait=0.25>\n\n"+
						 "「よかった！"+
						 "<wait=0.25>\nちょうど水族館で目玉がないと相談されておりまして…」<wait=0.25>\n\n"+
						 "水族館！？"+
						 "<wait=0.25>\nいやちょっとそれはさすがに…！"+
						 "<wait=0.25>\n\n"+
						 "「まぁまぁ、"+
						 "<wait=0.25>\nエ…"+
						 "<wait=0.25>\nお食事にも困りませんし、"+
						 "<wait=0.25>\n案外快適かもしれませんから…」",
						 "シャチ",
						 "c600",true,false,false),
						 
		 		new mEndingData(36, 601, "ED.036 このヒレに限る。",
						 "ザッパーン！！"+
						 "<wait=0.25>\n\n"+
						 "でっけぇ水槽に放り投げられちまった。"+
						 "<wait=0.25>\nチッ！"+
						 "<wait=0.25>\nもう少しで食えたのに…"+
						 "<wait=0.25>\n\n"+
						 "「ふぅ、"+
						 "<wait=0.25>\nまさか食べられそうになるとは…"+
						 "<wait=0.25>\nさすがにちょっと驚きましたね。」"+
						 "<wait=0.25>\n\n"+
						 "あ～、"+
						 "<wait=0.25>\n腹が減ったな…<wait=0.25>\n\n"+
						 "「賞金は渡せませんでしたが、"+
						 "<wait=0.25>\nこちらなら受け取っていただけますかね？」"+
						 "<wait=0.25>\n\n"+
						 "お、"+
						 "<wait=0.25>\n俺に魚くれんのか？"+
						 "<wait=0.25>\n気が利くじゃねーか！"+
						 "<wait=0.25>\n気に入った！"+
						 "<wait=0.25>\nお前を食うのは最後にしてやる！！",
						 "シャチ\n精神変化",
						 "c601",true,false,false),
						 
		 		new mEndingData(37, 602, "ED.037 水族館の人気者",
						 "『午後より、"+
						 "<wait=0.25>\nシャチのショーが始まります。"+
						 "<wait=0.25>\n皆様、"+
						 "<wait=0.25>\nぜひA水槽までお越しください。"+
						 "<wait=0.25>\n繰り返します…』<wait=0.25>\n\n"+
						 "今日もおやつの時間だ。"+
						 "<wait=0.25>\nあの青い人の動きに合わせて泳いだり跳んだりすればおやつがもらえる。<wait=0.25>\n\n"+
						 "『次は大きくジャンプです！"+
						 "<wait=0.25>\n…<wait=0.25>ピッ！』"+
						 "<wait=0.25>\n\n"+
						 "あ、"+
						 "<wait=0.25>\nあれはジャンプの合図。"+
						 "<wait=0.25>\n勢いをつけて水面に泳ぐ。<wait=0.25>\n\n"+
						 "『成功です！"+
						 "<wait=0.25>\n皆様、"+
						 "<wait=0.25>\n大きな拍手を！！！』<wait=0.25>\n\n"+
						 "こんなことでおやつをもらえるなんて、"+
						 "<wait=0.25>\nここは天国だ！",
						 "シャチ\n無個性化",
						 "c602",true,false,false),
						 
		 		new mEndingData(38, 610, "ED.038 息抜き",
						 "ろくに動けない体を動かすと、"+
						 "<wait=0.25>\nキューキューとビニールのこすれる音がする。"+
						 "<wait=0.25>\n\n"+
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。"+
						 "<wait=0.25>\nあ、"+
						 "<wait=0.25>\nご自宅までお送りしましょうか？」"+
						 "<wait=0.25>\n\n"+
						 "うさぎはそう言うと、"+
						 "<wait=0.25>\nどこからか段ボール箱を取り出してきた。"+
						 "<wait=0.25>\nえ、"+
						 "<wait=0.25>\n送るってそういう…？"+
						 "<wait=0.25>\n\n"+
						 "体の栓が開られ、"+
						 "<wait=0.25>\n体から空気が出ていくにつれ、"+
						 "<wait=0.25>\n頭がぼうっとしていく……"+
						 "<wait=0.25>\n\n"+
						 "「はい、"+
						 "<wait=0.25>\nこれで完了ですね。"+
						 "<wait=0.25>\nそれではまた機会があれば。」"+
						 "<wait=0.25>\n\n"+
						 "私の体は折りたたまれ、"+
						 "<wait=0.25>\n箱の中にしまわれた……",
						 "シャチ\n状態変化",
						 "c610",true,false,false),
						 
		 		new mEndingData(39, 611, "ED.039 浮ついた気持ち",
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "うさぎがお金をくれる。"+
						 "<wait=0.25>\n\n"+
						 "あーしはそんなのどうでもいいから、"+
						 "<wait=0.25>\nはやくプールに帰りたいんだけど…"+
						 "<wait=0.25>\n水に浮かんでないとマジ落ちつかないっていうか？"+
						 "<wait=0.25>\nやっぱフロートは水に浮いてなんぼだし！<wait=0.25>\n\n"+
						 "あ、"+
						 "<wait=0.25>\n空気もちょっと抜けちゃってるっぽいから、"+
						 "<wait=0.25>\nどっかスタンドで入れらんないかなぁ～。",
						 "シャチ\n状態変化\n精神変化",
						 "c611",true,false,false),
						 
		 		new mEndingData(40, 612, "ED.040 ぷかぷか！",
						 "水に浮かぶ！<wait=0.25>\n"+
						 "ぷかぷか！<wait=0.25>\n"+
						 "気持ちいい！<wait=0.25>\n"+
						 "水に浮かぶ！<wait=0.25>\n"+
						 "ぷかぷか！<wait=0.25>\n"+
						 "気持ちいい！<wait=0.25>\n\n"+
						 "「はい、"+
						 "<wait=0.25>\nお待ちかねのプールですよ。"+
						 "<wait=0.25>\nよいしょ。」"+
						 "<wait=0.25>\n\n"+
						 "水！<wait=0.25>\n"+
						 "浮かぶ！<wait=0.25>\n"+
						 "気持ちいい！<wait=0.25>\n"+
						 "ぷかぷか！<wait=0.25>\n"+
						 "気持ちいい！<wait=0.25>\n"+
						 "水！<wait=0.25>\n"+
						 "浮かぶ…",
						 "シャチ\n状態変化\n無個性化",
						 "c612",true,false,false),
						 
						 
	 			new mEndingData(41, 700, "ED.041 転生してない件",
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。"+
						 "<wait=0.25>\nそれにしてもスライムとはまた珍しい。」"+
						 "<wait=0.25>\n\n"+
						 "そう言いながらうさぎがお金を渡してきた。"+
						 "<wait=0.25>\n動くたびに全身がぷるんと震える。<wait=0.25>\n\n"+
						 "「慣れれば体の形も自由に変えられるらしいですよ。"+
						 "<wait=0.25>\nよかったですね。」"+
						 "<wait=0.25>\n\n"+
						 "いやちっともよくないんだけど。"+
						 "<wait=0.25>\nこんな体じゃ人前に出ることもできないし…。"+
						 "<wait=0.25>\n明日からどうすれば…"+
						 "<wait=0.25>\n…"+
						 "<wait=0.25>\n…",
						 "スライム",
						 "c700",false,true,false),
						 
	 			new mEndingData(42, 701, "ED.042 わるいスライムじゃないよ",
						 "ぷるぷる。"+
						 "<wait=0.25>\nボクなにしてたんだっけ？<wait=0.25>\n\n"+
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "そうだ、"+
						 "<wait=0.25>\nボクってショーに出演してたんだ。"+
						 "<wait=0.25>\nぷるぷる。<wait=0.25>\n\n"+
						 "ボクなんにもしてないのに、"+
						 "<wait=0.25>\nただ立ってただけでお金をもらっちゃった。"+
						 "<wait=0.25>\nぷるぷる。<wait=0.25>\n\n"+
						 "あ、"+
						 "<wait=0.25>\nでもニンゲンのフリをするのはちょっと疲れたし、"+
						 "<wait=0.25>\nこの服とかいうのも窮屈だなぁ。"+
						 "<wait=0.25>\nはやく帰ってドロっとリラックスしよ～っと。"+
						 "<wait=0.25>\nぷるぷる。",
						 "スライム\n精神変化",
						 "c701",false,true,false),
						 
	 			new mEndingData(43, 702, "ED.043 悠悠自適",
						 "あぇ～？"+
						 "<wait=0.25>\nここどこぉ～？<wait=0.25>\n\n"+
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら…」"+
						 "<wait=0.25>\n\n"+
						 "んぁ～"+
						 "<wait=0.25>\nうさぎだぁ～"+
						 "<wait=0.25>\nげんきぃ～？<wait=0.25>\n\n"+
						 "「えぇ、"+
						 "<wait=0.25>\n元気ですよ。"+
						 "<wait=0.25>\nそれでですね…」"+
						 "<wait=0.25>\n\n"+
						 "ここあきたぁ～"+
						 "<wait=0.25>\nあっちいくぅ～～<wait=0.25>\n\n"+
						 "「おや…"+
						 "<wait=0.25>\n向こうへ行ってしまいましたね。"+
						 "<wait=0.25>\n変なところに入ってはいけませんよー。」"+
						 "<wait=0.25>\n\n"+
						 "んぅ～"+
						 "<wait=0.25>\nつぎはこっちぃ～～",
						 "スライム\n無個性化",
						 "c702",false,true,false),
						 
	 			new mEndingData(44, 710, "ED.044 初変化はレモン味",
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "この体って…"+
						 "<wait=0.25>\nゼリー？？"+
						 "<wait=0.25>\n私食べ物になっちゃったの！？<wait=0.25>\n\n"+
						 "「あぁ、"+
						 "<wait=0.25>\nその体は腐ったり溶けたりすることはないのでご安心ください。"+
						 "<wait=0.25>\n誰かに食べられない限りは、"+
						 "<wait=0.25>\nずっとそのままでいられますよ。」"+
						 "<wait=0.25>\n\n"+
						 "食べ…！？"+
						 "<wait=0.25>\nいや、"+
						 "<wait=0.25>\n"+
						 "っていうか、"+
						 "<wait=0.25>\nずっとこのまま！？"+
						 "<wait=0.25>\nそんな…"+
						 "<wait=0.25>\nこんな体なんて嫌だけど、"+
						 "<wait=0.25>\n食べられるのも嫌だよ……",
						 "スライム\n状態変化",
						 "c710",false,true,false),
						 
	 			new mEndingData(45, 711, "ED.045 さぁ召し上がれ",
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "お金をもらったということは、"+
						 "<wait=0.25>\n私を買ったということかな？"+
						 "<wait=0.25>\nどう？"+
						 "<wait=0.25>\nおいしそうでしょう？"+
						 "<wait=0.25>\nこの色！"+
						 "<wait=0.25>\nこの香り！！"+
						 "<wait=0.25>\n\n"+
						 "私はプルプルと震えながら、"+
						 "<wait=0.25>\n食べられるのを待つ。"+
						 "<wait=0.25>\n\n"+
						 "「……とりあえず、"+
						 "<wait=0.25>\n冷蔵庫に運びましょうかね…」"+
						 "<wait=0.25>\n\n"+
						 "そんな！と思ったけど、"+
						 "<wait=0.25>\n冷やしたほうがおいしいもんね。"+
						 "<wait=0.25>\n\n"+
						 "はぁ…"+
						 "<wait=0.25>\n早く食べてほしいな…"+
						 "<wait=0.25>\nいつ食べてくれるかな……",
						 "スライム\n状態変化\n精神変化",
						 "c711",false,true,false),
						 
	 			new mEndingData(46, 712, "ED.046 なみのまにまに",
						 "容器がゆれてちゃぷちゃぷと体が揺れる。"+
						 "<wait=0.25>\n\n"+
						 "「お疲れ様でした。"+
						 "<wait=0.25>\nこちら賞金です。」"+
						 "<wait=0.25>\n\n"+
						 "あぁ…"+
						 "<wait=0.25>\nちゃぷちゃぷ……"+
						 "<wait=0.25>\n"+
						 "体が…"+
						 "<wait=0.25>\n揺れる…"+
						 "<wait=0.25>\nどろどろと…"+
						 "<wait=0.25>\n混ざる……<wait=0.25>\n\n"+
						 "「おやおや、"+
						 "<wait=0.25>\n気持ちよさそうに揺れてますね。"+
						 "<wait=0.25>\n楽しそうで何よりですが、"+
						 "<wait=0.25>\nこぼれないように気を付けてくださいね。」"+
						 "<wait=0.25>\n\n"+
						 "ぐるぐる…"+
						 "<wait=0.25>\nどろどろ……"+
						 "<wait=0.25>\nまざって…"+
						 "<wait=0.25>\nゆれて……<wait=0.25>\n\n"+
						 "ちゃぷん……",
						 "スライム\n状態変化\n無個性化",
						 "c712",false,true,false)
    };

    /// <summary>
    /// エンディング情報の取得
    /// </summary>
    /// <param name="endingId">エンディングID</param>
    /// <returns>エンディング情報</returns>
    public static mEndingData GetEndingData(int endingId)
    {
        // List.Find scans the table from the start and returns the first record whose EndingId
        // equals the argument, or null when none does. Because the first hit wins, a second record
        // with a repeated EndingId could never be returned. In the shown table every EndingId is
        // distinct. For example, 311 yields the record with Id 21 (title ED.021) and 999 yields
        // the prologue, while 1 or 11 find nothing. The key is EndingId, not Id, so passing a list
        // position such as 21 also finds nothing.
        mEndingData data = mEndingDataTable.Find(x => x.EndingId == endingId);

        // A null result means no record carries that EndingId. This is the only check made: the
        // method neither throws nor falls back to another record, so the null travels on to the
        // caller.
        if(data == null)
        {
            // The "00000" format pads to at least five digits, so 11 logs as 00011, 1234567 logs
            // in full, and -3 logs as -00003. Debug.LogError writes to the Unity console but does
            // not interrupt execution, so control continues to the return below with data still
            // null.
            Debug.LogError("[EndingData]ID不正: " + endingId.ToString("00000"));
        }

        // Returns the table's own record rather than a copy, since mEndingData is a class, so a
        // caller that edits its fields changes the shared entry for all later lookups. On a miss
        // this is null, so callers must check it before reading Title, Text or ImageName, or they
        // will hit a NullReferenceException.
        return data;
    }

    /// <summary>
    /// Overload for callers that hold a MorphStatus value instead of a raw number. The whole
    /// mapping from status to number lives in ToEndingId; this method adds no range check or error
    /// handling of its own.
    /// </summary>
    public static mEndingData GetEndingData(GameDefine.MorphStatus morphStatus)
    {
        // Whatever ToEndingId returns goes through the integer overload. A status that maps to a
        // number absent from the table is therefore logged there and comes back as null, exactly
        // as a bad integer would. A record is found only when the converted value equals one of
        // the EndingId values in the table.
        return GetEndingData(morphStatus.ToEndingId());
    }
}

/// <summary>
/// マスタデータ
/// </summary>
[Serializable]
public class mEndingData
{
    /// <summary>
    /// 識別子
    /// </summary>
    public int Id;

    /// <summary>
    /// エンディング番号
    /// </summary>
    public int EndingId;

    /// <summary>
    /// タイトル
    /// </summary>
    public string Title;

    /// <summary>
    /// メッセージ
    /// </summary>
    public string Text;

    /// <summary>
    /// ヒントテキスト
    /// </summary>
    public string HintText;

    /// <summary>
    /// 変身した際のキャラクター画像
    /// </summary>
    public string ImageName;

    /// <summary>
    /// シークレットフラグ１
    /// </summary>
    public bool Secret1;
    
    /// <summary>
    /// シークレットフラグ２
    /// </summary>
    public bool Secret2;
    
    /// <summary>
    /// シークレットフラグ３
    /// </summary>
    public bool Secret3;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public mEndingData(int id,
                       int endingid,
                       string title,
                       string text,           
                       string hinttext,
                       string imagename,
                       bool secret1,
                       bool secret2,
                       bool secret3)
    {
        // Id is the entry's own number, running 0 to 46 in list order in the table. Neither lookup
        // method compares against it; they match on EndingId, so Id and EndingId can differ, as
        // with Id 21 and EndingId 311.
        Id = id;
        // EndingId is the value GetEndingData compares with ==. It must be unique across the table
        // for every value to reach its own record, because Find returns only the first match.
        EndingId= endingid;
        // Title is stored unchanged. In the table it holds labels such as "ED.001 ..." whose
        // number follows Id rather than EndingId, so Id 1 with EndingId 0 is titled ED.001.
        Title = title;
        // The constructor takes text before hinttext. The order of these two assignments has no
        // effect, but the argument order does: swapping the two strings in a table entry would put
        // the message into the hint without any error. In the table, HintText is one or more short
        // labels separated by "\n", for example two lines for EndingId 10.
        HintText = hinttext;
        // Text is kept exactly as given, inline tags included. The table uses <wait=0.25>,
        // <color=red>...</color> and <shake> forms, with "\n" for line breaks. Nothing here parses
        // or checks the tags, so whatever displays Text must understand them, and a malformed tag
        // passes through unchanged.
        Text = text;
        // Only the image name gets a prefix: "c311" becomes "Sprites/Chara/c311". Table entries
        // must therefore give the bare name without a folder, or the folder part would appear
        // twice. A null imagename gives "Sprites/Chara/", because C# string concatenation treats
        // null as an empty string.
        ImageName = "Sprites/Chara/" + imagename;
        // Secret1 comes from the seventh argument. In the table it is true only for the six
        // entries with EndingIds 600 to 612 and false in all the others.
        Secret1 = secret1;
        // Secret2 is true only for the six entries with EndingIds 700 to 712. The flags are plain
        // bools set once here and are not derived from EndingId, so moving an entry to another
        // group means editing its flags by hand.
        Secret2 = secret2;
        // Secret3 is false in every entry of the table. The constructor validates none of its
        // arguments, so empty strings, repeated ids or out-of-pattern numbers are stored exactly
        // as passed.
        Secret3 = secret3;
    }
}
