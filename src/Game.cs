/*
 * Runs one ten-question quiz round for the set chosen in the static LEVEL. InitGui parses that
 * set's $-separated text into the answers table, shuffles the row order, hides answer buttons the
 * set does not use and wires every button. showQuestion fills the labels for the row at
 * order[questionIndex] and shuffles the answer texts. clickFun scores a pick against column 1 of
 * that row, then either advances or shows the result layer. Update keeps the per-question timer
 * that clickFun turns into a speed bonus and resets after each pick.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class Game : MScene
{
    /// <summary>
    /// One row per parsed question line: column 0 holds the question, column 1 the correct answer
    /// and the later columns the wrong ones. With ten rows, a set with more than ten matching lines
    /// would push row out of range.
    /// </summary>
    public string[,] answers = new string[10, 6];
	/// <summary>
	/// Display names indexed by set number 1 to 9; index 0 is never filled.
	/// </summary>
	public string[] qName = new string[10];
	/// <summary>
	/// Holds row indices; questionIndex walks through it, so rows are asked in shuffled order.
	/// </summary>
	public int[]	order = new int[10];
    /// <summary>
    /// Raw question sets indexed 1 to 9, one line per question with fields joined by $.
    /// </summary>
    static public string[] questions = new string[10];
    public GameObject pauselayer;
    public GameObject winlayer;
    /// <summary>
    /// Rank titles for five score bands of 40 points each; static so Level can fill and read them
    /// too.
    /// </summary>
    static public string[] iqName = new string[5];
    /// <summary>
    /// questionIndex is the zero-based position in order of the question on screen.
    /// </summary>
    public int row, questionIndex;
    public int[]  count;
    /// <summary>
    /// Chosen set number, written by the level-select scene; as a static it is not reset by a scene
    /// load, and every set-dependent lookup below is keyed by it.
    /// </summary>
    static public int LEVEL = 1;
	/// <summary>
	/// Running total for the round: at most 20 per question, so 0 to 200 after ten questions.
	/// </summary>
	public int scoreNow;
	/// <summary>
	/// Seconds since the current question was shown; Update grows it and clickFun resets it.
	/// </summary>
	public float time;

    protected override void InitGui()
    {
        base.InitGui();
        pauselayer.SetActive(false);
        winlayer.SetActive(false);
		// Restores normal time in case the scene was reloaded from the pause layer, which leaves
		// timeScale at 0.
		Time.timeScale=1;
        iqName[0] = "Kindergartener";
        iqName[1] = "Preschooler";
        iqName[2] = "Schooler";
        iqName[3] = "Collegian";
        iqName[4] = "Professor";

		qName[1] = "Classic";
		qName[2] = "More Or Less";
		qName[3] = "More Or Less II";
		qName[4] = "Which One Doesn't Pass?";
		qName[5] = "Which One Doesn't Pass? II";
		qName[6] = "What's Essential?";
		qName[7] = "What's Essential? II";
		qName[8] = "Phrases";
		qName[9] = "Numbers";

        // Field 2 is the correct answer that clickFun checks; the other fields after the question
        // are wrong answers. The tabs that indent a line become part of that line's question text.
        questions[1] =
            @"Sum and product of four integers are 8.$1142$2222$1122$1111
				Seven brothers have a one sister. How much is the total?$8$14$10$11
				Gothic is an artistic style of … centuries.$XII-XV$XI$XVI-XVII$XVIII-XIX
				Which branches of Christianity are there?$Orthodoxy, Catholicism, Protestantism$Judaism, Catholicism, Orthodoxy $Mohammedanism, Orthodoxy, Lutheranism$Orthodoxy, Catholicism, Calvinism
				The cradle of the Renaissance culture is:$Italy$Greece$France$Netherlands
				«Singing — the art» relates to pair words:$Strawberry - berry$Cow — bull$Air - oxygen$Infection - death
				«Right — correct» relates to pair words:$Enemy — adversary$Light - darkness$People — crowd$Infection - death
				«Deception — distrust» relates to pair words:$Tension — conflict$Heat — cold$Joy — feeling$Chuck — chicken
				In wchich pair the sequence of letters is not identical?$posghemdfl posyhemdfl$straublcmn straublcmn$fsrthmstb fsrthmstb$ingasmtrp ingasmtrp
				In wchich pair the sequence of letters is identical?$chiuchiuse chiuchiuse$klokofresie klokofresle$ioerathtghf ioeratntghf$kusaqqwe kusaerqwe
				";

        // Comparison sets use three fields: question, correct answer, wrong answer.
        questions[2] =
            @"A is 9 more than B, B is 4 less than C$A > C$ A < C
A is 3 more than B, B is 6 less than C$A < C$A > C
A is 4 more than B, B is 3 less than C$A > C$A < C
A is 10 less than B, B is 6 more than C$A < C$A > C
A is 3 less than B, B is 7 more than C$A > C$A < C
A is 9 more than B, B is 12 less than C$A < C$A > C
A is 6 more than B, B is 7 more than C$A > C$A < C
A is 3 less than B, B is 5 more than C$A > C$A < C
A is 10 less than B, B is 3 more than C$A < C$A > C
A is 2 less than B, B is 8 more than C$A > C$A < C
";

        questions[3] =
            @"A is 3 less than B, B is 4 more than C$A > C$A < C
A is 2 more than B, B is 5 less than C$A < C$A > C
A is 5 less than B, B is 6 more than C$A > C$A < C
A is 5 less than B, B is 2 more than C$A < C$A > C
A is 4 more than B, B is 3 less than C$A > C$A < C
A is 3 less than B, B is 3 more than C$A = C$A > C
A is 4 more than B, B is 7 less than C$A < C$A > C
A is 3 more than B, B is 5 less than C$A < C$A > C
A is 9 more than B, B is 5 less than C$A > C$A < C
A is 3 less than B, B is 4 more than C$A > C$A < C
";

        questions[4] =
            @"Find the odd word out$paper$mouse$tree$man
Find the odd word out$wood$chair$table$cupboard
Find the odd word out$chest$ear$lip$nose
Find the odd word out$ivory$silver$platinum$gold
Find the odd word out$carbon$aluminum$iron$copper
Find the odd word out$sit$walk$run$jog
Find the odd word out$paper$pen$pencil$crayon
Find the odd word out$farm$cottage$bungalow$hut
Find the odd word out$milk$cheese$butter$yoghurt
Find the odd word out$pond$brook$stream$river
";

        questions[5] =
            @"Find the odd word out$trumpet$guitar$violin$harp
Find the odd word out$31st June 1999$29th February 2000$29th April 1998$31st August 1997
Find the odd word out$guitar$trumpet$bugle$flute
Find the odd word out$November$August$December$January
Find the odd word out$Moon$Earth$Pluto$Mars
Find the odd word out$low$now$how$cow
Find the odd word out$table$chair$sofa$stool
Find the odd word out$squirrel$eagle$cloud$plane
Find the odd word out$shield$arrow$dagger$spear
Find the odd word out$water$pool$pond$lake
";

        // Six fields: the keyword used as the question, then five options with the correct one
        // first.
        questions[6] =
            @"Garden$ground$plants$gardener$fence$dog
River$riverside$water$fisher$fish$ooze
City$buildings$streets$bicycle$car$crowd
Shed$roof$walls$horse$cattle$hayloft
Cube$angles$side$stone$tree$drawing
Division$dividend$divisor$class$paper$pencil
Ring$diameter$rotundity$diamond$alloy$gold
Reading$eyes$text$book$glasses$word
Newspaper$paper$editor$true$crossword$incident
Game$players$rules$punishment$cards$dibs
";

        questions[7] =
            @"Patriotism$homeland$human$city$friends$family
Love$human$feelings$rose$wedding$date
Hospital$doctor$sick$injections$thermometer$room
Sport$competitions$victory$stadium$medal$orchestra
Forest$tree$soil$mushrooms$hunter$wolf
Library$books$readership$tables$reading-room$cloakroom
Earthquake$earth tremor$noise$fire$death$flood
Singing$voice$melody$applause$art$ringing
Book$paper$text$drawings$story$table of content
War$battle$soldiers$shotgun$cannon$plane
";

        questions[8] =
            @"At the end of a banquet 10 people shake hands with each other. How many handshakes will there be in total?$45$20$100$90
The day before the day before yesterday is three days after Saturday. What day is it today?$Friday$Thursday$Wednesday$Tuesday
Which number should come next in the series$21$27$8$11
Library is to book as book is to$page$copy$binding$cover
Dan is Joshua's son and Guy's brother. Margaret is Guy's mother and Judy's daughter. Which of the statements below are true?$Margaret is Dan's mother$Judy is Dan's mother-in-law$Judy is Joshua's grandmother$None of the above
Pointing to a man in a photograph a woman said, “His brother’s father is the woman related to the man in the photograph?$Sister$Mother$Aunt$Daughter
Pointing to a man, a woman said “His mother is the daughter of my mother’s only daughter. How is the man related to that woman?$Grandson$Father$Brother$Son
Pointing towards Vaman, Madhav said “I am the only son of his father’s one of the sons.” How Vaman is related to Madhav?$Either father or uncle$Nephew$Uncle$Father
At a conference, 12 members shook hands with each other before & after the meeting. How many total number of hand shakes occurred?$132$100$145$121
Forest is to tree as tree is to ?$leaf$branch$mangrove$plant
";

        questions[9] =
            @"2, 7, 14, 23, ?, 47$34$28$31$38
4, 6, 12, 14, 28, 30, ?$60$62$64$32
4, 9, 13, 22, 35, ?$57$70$63$75
9, 12, 11, 14, 13, ?, 15$16$12$10$17
1, 4, 27, 16, ?, 36, 343$125$50$78$132
20, 19, 17, ?, 10, 5$14$13$15$12
11, 10, ?, 100, 1001, 1000, 10001$101$111$121$1000
1, 6, 13, 22, 33, ?$46$35$49$38
21, 9, 21, 11, 21, 13, 21, ?$15$17$23$25
3, 7, 15, 31, 63, ?$127$142$158$89
";

        row = 0;			//счетчик строк
        questionIndex = 0;
        // Index is the set number; value is the last answer column, so sets 2 and 3 show two
        // answers, sets 6 and 7 five and the rest four.
        count = new int[] { 0, 4, 2, 2, 4, 4, 5, 5, 4, 4 };
		// Identity order before shuffling; count has ten entries, so order covers all ten
		// question rows.
		for (int q=0;q<count.Length;q++)
		order[q]=q;
        scoreNow = 0;
		time=0;
        // Ten random pair swaps; a swap never loses or duplicates an index, so order remains a
        // permutation of 0 to 9.
        randOrder(order);

        getLabel("L_name_lev").text = qName[LEVEL];
        getLabel("L_name_lev2").text = qName[LEVEL];
        switch (LEVEL)
        {
            case 1: case 4: case 5: case 8: case 9:
                // Each match is one line. [^$] also matches line breaks, so the greedy last group
                // first runs into the next line and then backs off to the nearest line break,
                // which leaves just that line's last answer.
                Regex fourAnswers = new Regex(@"([^$]+)\$([^$]+)\$([^$]+)\$([^$]+)\$([^$]+)\n");
                foreach (Match match in fourAnswers.Matches(questions[LEVEL]))
                {
                    answers[row, 0] = match.Groups[1].Value;
                    answers[row, 1] = match.Groups[2].Value;
                    answers[row, 2] = match.Groups[3].Value;
                    answers[row, 3] = match.Groups[4].Value;
                    answers[row, 4] = match.Groups[5].Value;
                    print(answers[row, 0] + " = " + answers[row, 1]);
                    row++;
                }
                // Turning off both the renderer and the collider makes the fifth button invisible
                // and unclickable, since these sets fill only L_1 to L_4.
                getButton("B_5").renderer.enabled = false;
                getButton("B_5").collider2D.enabled = false;
                getLabel("L_5").renderer.enabled = false;
                break;

            case 2: case 3:
                // Three groups: question, correct answer and the single wrong answer.
                Regex twoAnswers = new Regex(@"([^$]+)\$([^$]+)\$([^$]+)\n");
                foreach (Match match in twoAnswers.Matches(questions[LEVEL]))
                {
                    answers[row, 0] = match.Groups[1].Value;
                    answers[row, 1] = match.Groups[2].Value;
                    answers[row, 2] = match.Groups[3].Value;
                    print(answers[row, 0] + " = " + answers[row, 1]);
                    row++;
                }
                getButton("B_5").renderer.enabled = false;
                getButton("B_5").collider2D.enabled = false;
                getLabel("L_5").renderer.enabled = false;
                // For two-answer sets, only B_1 and B_2 stay visible and clickable.
                getButton("B_3").renderer.enabled = false;
                getButton("B_3").collider2D.enabled = false;
                getLabel("L_3").renderer.enabled = false;
                getButton("B_4").renderer.enabled = false;
                getButton("B_4").collider2D.enabled = false;
                getLabel("L_4").renderer.enabled = false;
                break;
			
            case 6: case 7:
                // Sets 6 and 7 keep the fifth button, so only lines with five answers match.
                Regex fiveAnswers = new Regex(@"([^$]+)\$([^$]+)\$([^$]+)\$([^$]+)\$([^$]+)\$([^$]+)\n");
                foreach (Match match in fiveAnswers.Matches(questions[LEVEL]))
                {
                    answers[row, 0] = match.Groups[1].Value;
                    answers[row, 1] = match.Groups[2].Value;
                    answers[row, 2] = match.Groups[3].Value;
                    answers[row, 3] = match.Groups[4].Value;
                    answers[row, 4] = match.Groups[5].Value;
                    answers[row, 5] = match.Groups[6].Value;
                    print(answers[row, 0] + " = " + answers[row, 1]);
                    row++;
                }
                break;

            default:
                break;
        }
        // Puts every label on sorting order 8. This has to run before the next line, which lowers
        // one title to 7.
        foreach (MLabel label in FindObjectsOfType<MLabel>())
        {
            if (label.renderer != null)
            {
                label.renderer.sortingOrder = 8;
            }
        }
        // One step below the other labels, so any label that overlaps it is drawn on top.
        getLabel("L_name_lev2").renderer.sortingOrder = 7;

		// Fills the first question only after answers and the shuffled order are ready.
		showQuestion();		

        // Freezes the scaled clock. With timeScale 0, Time.deltaTime is 0, so the question timer
        // stands still until the pause layer sets timeScale back to 1.
        getButton("B_pause").onClick = (a)
                =>
        {
			getSound("Click").play();
			Time.timeScale=0;
            pauselayer.SetActive(true);
        };
        // Each answer button passes its number, which clickFun maps to label L_n, the label that
        // holds that button's answer text.
        getButton("B_1").onClick = (a) => { clickFun(1); };

        getButton("B_2").onClick = (a) => { clickFun(2); };

        getButton("B_3").onClick = (a) => { clickFun(3); };

        getButton("B_4").onClick = (a) => { clickFun(4); };

        getButton("B_5").onClick = (a) => { clickFun(5); };
    }
    void clickFun(int num)
    {
		// The check compares the text now on label L_num with the row's correct answer, so it
		// still works after randAns has moved texts between labels. Two labels with equal text
		// would both count as correct.
		if (getLabel("L_" + num).text == answers[order[questionIndex], 1])
		{
			// Every correct pick earns a base of 10; the chain below adds a speed bonus from 10
			// down to 1 in 5-second steps. Example: time 12.3 falls in the 15-second band, giving
			// 10 + 9 = 19.
			scoreNow+=10;
			if (time<=10)
			{
				scoreNow+=10;
				getSound("right_b").play();
			}
			else
				if (time<=15)
			{
				scoreNow+=9;
				getSound("right_b").play();
			}
			else
			if (time<=20)
			{
				scoreNow+=8;
				getSound("right_b").play();
			}
			else
			if (time<=25)
			{
				scoreNow+=7;
				getSound("right_b").play();
			}
			else
			if (time<=30)
			{
				scoreNow+=6;
				getSound("right_b").play();
			}
			else
			if (time<=35)
			{
				scoreNow+=5;
				getSound("right_b").play();
			}
			else
			if (time<=40)
			{
				scoreNow+=4;
				getSound("right_b").play();
			}
			else
			if (time<=45)
			{
				scoreNow+=3;
				getSound("right_b").play();
			}
			else
			if (time<=50)
			{
				scoreNow+=2;
				getSound("right_b").play();
			}
			else
			if (time<=55)
			{
				scoreNow+=1;
				getSound("right_b").play();
			}
			else
			{
				// After 55 seconds only the base 10 is added, and the plain sound plays instead of
				// the bonus one.
				getSound("right").play();
			}
			print(scoreNow);
		}
    	else
    	{
			// A wrong pick adds nothing, and the round still moves on to the next question.
			getSound("wrong").play ();
		}
		// Restarts the timer for the next question, whether the pick was right or wrong.
		time=0;
        // questionIndex is zero-based, so the set ends after the tenth answer (questionIndex 9).
        if (questionIndex >= 9)
        {  			
            winlayer.SetActive(true);
            getLabel("L_name_lev_w").text = qName[LEVEL];
			// Bands of 40 points over the 0 to 200 range. A round cannot exceed 200, so the last
			// branch catches every score from 160 up.
			if (scoreNow<40)
			{
				getLabel("L_IQ_name_w").text = iqName[0];
				getLabel("L_between").text = "Your IQ Is 40 Or Less";
			}
			else
			if (scoreNow<80)
			{
				getLabel("L_IQ_name_w").text = iqName[1];
				getLabel("L_between").text = "Your IQ Is Between 40 And 80";
			}
			else
			if (scoreNow<120)
			{
				getLabel("L_IQ_name_w").text = iqName[2];
				getLabel("L_between").text = "Your IQ Is Between 80 And 120";
			}
			else
			if (scoreNow<160)
			{
				getLabel("L_IQ_name_w").text = iqName[3];
				getLabel("L_between").text = "Your IQ Is Between 120 And 160";
			}
			else
			if (scoreNow<=200)
			{
				getLabel("L_IQ_name_w").text = iqName[4];
				getLabel("L_between").text = "Your IQ Is Between 160 And 200";
			}
			getLabel("L_IQ_w").text = string.Empty + scoreNow;
			// The best score per set is stored under iqbest plus the set number. The menu seeds
			// each key with -1, so even a first round scoring 0 is saved as a new best.
			if (scoreNow > PlayerPrefs.GetInt("iqbest" + LEVEL))
			{
				PlayerPrefs.SetInt("iqbest" + LEVEL, scoreNow);
				// Stops any answer sound still playing, so the win sound is heard alone.
				getSound("right").stop();
				getSound("right_b").stop();
				getSound("win_n").play();
			}
			else
			{
				getSound("right").stop();
				getSound("right_b").stop();
				getSound("win").play();
			}
        }
        else
        {
            // questionIndex moves forward before showQuestion, so showQuestion reads the next row
            // of order.
            questionIndex++;
            // Shown as one-based, e.g. questionIndex 3 displays "4/10".
            getLabel("L_num").text = questionIndex+1 + "/10";
			showQuestion();
            // Sets close on the Scale_onoff component of the pressed button, which is looked up by
            // the object name B_num.
            GameObject.Find("B_"+num).GetComponent<Scale_onoff>().close=true;
		}
    }
	/// <summary>
	/// Copies columns 0 through count[LEVEL] of the current row into labels L_0 onward, wraps the
	/// question in L_0, then shuffles the answer texts among the visible labels. Each count value
	/// 2, 4 and 5 has its own branch, so the correct answer lands on a random button.
	/// </summary>
	void showQuestion()
	{
		for (int q=0;q<=count[LEVEL];q++)
		{
			getLabel("L_" + q).text=answers[order[questionIndex],q];
		}
		getLabel("L_0").text=createQuestionString(getLabel("L_0").text);
        if (count[LEVEL] == 2){
            randAns(getLabel("L_1"), getLabel("L_2"));
		}
        else if (count[LEVEL] == 4) {
            randAns(getLabel("L_1"), getLabel("L_2"), getLabel("L_3"), getLabel("L_4"));
        }
		else if (count[LEVEL] == 5) {
            randAns(getLabel("L_1"), getLabel("L_2"), getLabel("L_3"), getLabel("L_4"), getLabel("L_5"));
        }
	}
    /// <summary>
    /// Does n squared random swaps of the labels' texts, where n is the label count (16 swaps for
    /// four labels). A swap may pick the same label twice and then changes nothing. Only texts
    /// move, so each label stays with its button.
    /// </summary>
    void randAns(params MLabel[] labels)
    {
        for (int j = 0; j < labels.Length * labels.Length; j++)
        {
            int i1 = UnityEngine.Random.Range(0, labels.Length);
            int i2 = UnityEngine.Random.Range(0, labels.Length);
            string q = labels[i1].text;
            labels[i1].text = labels[i2].text;
            labels[i2].text = q;
        }
    }
	/// <summary>
	/// One random pair swap per element, ten for order; i1 and i2 may be equal.
	/// </summary>
	void randOrder(int[] indices)
    {
        for (int j = 0; j < indices.Length; j++)
        {
            int i1 = UnityEngine.Random.Range(0, indices.Length);
            int i2 = UnityEngine.Random.Range(0, indices.Length);            
            int q = indices[i1];
            indices[i1] = indices[i2];
            indices[i2] = q;
        }
    }
	/// <summary>
	/// Word-wraps text at 30 characters by inserting a line break before any word that would push
	/// the current line past 30. A single word longer than that stays whole on its own line.
	/// </summary>
	string createQuestionString( string question )
	{
		string[] tokens = question.Split(new string[]{" "},System.StringSplitOptions.None );
		string tmp      = string.Empty;
		int maxColumn   = 0;
		for ( int i = 0; i < tokens.Length; ++i)
		{
			tmp += tokens[i];
			tmp += " ";
			// Counts the token plus the space just appended.
			maxColumn += (tokens[i].Length + 1);

			// Example: "At the end of a banquet 10 people…" reaches 27 after "10 ", and 27 + 6 for
			// "people" is 33, more than 30, so the break goes before "people".
			if (i < (tokens.Length - 1) && (maxColumn + tokens[i+1].Length) > 30)
			{
				maxColumn = 0;
				tmp += "\n";
			}
		}
		// The result keeps a trailing space after the last word.
		return tmp;
	}
    void Update()
    {
		// Time.deltaTime follows timeScale, so the timer does not advance while the game is
		// paused.
		time+=Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape pauses the same way B_pause does, but without the click sound.
            Time.timeScale = 0;
            pauselayer.SetActive(true);
        }
    }
}
