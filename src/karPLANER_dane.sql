-- Dane początkowe programu karPLANER
INSERT INTO pla_tematy (tem_id, nazwa, par_id, kolejnosc) VALUES (1, 'Praca', 0, 1)
GO
INSERT INTO pla_tematy (tem_id, nazwa, par_id, kolejnosc) VALUES (2, 'Dom', 0, 2)
GO
INSERT INTO pla_tematy (tem_id, nazwa, par_id, kolejnosc) VALUES (3, 'Osobiste', 0, 3)
GO
INSERT INTO pla_statusy (stat_id, nazwa, par_id, kolejnosc) VALUES (1, 'Planowane', 0, 1)
GO
INSERT INTO pla_statusy (stat_id, nazwa, par_id, kolejnosc) VALUES (2, 'W realizacji', 0, 2)
GO
INSERT INTO pla_statusy (stat_id, nazwa, par_id, kolejnosc) VALUES (3, 'Zrealizowane', 0, 3)
GO
INSERT INTO pla_statusy (stat_id, nazwa, par_id, kolejnosc) VALUES (4, 'Anulowane', 0, 4)
GO
